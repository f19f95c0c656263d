/*
 * Holds and paints one cell of a task or resource grid: its text, its indicator icons, its
 * tooltip, its indent and outline sign, and its background and lines. Construction decides from
 * the column's field and class type whether the cell shows images, an indent or a plus/minus sign.
 * It then builds the images, looks up the text style and sets up the string format. Text is loaded
 * lazily from the row through SetText, and the measured width is cached in _TextWidth. Draw does
 * the painting and uses the cached width, the row's grouping and the zoom. ShowTooltip and
 * OverHyperlink answer hover questions from the same layout rules.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

using Velvario.HPV_Solo.Screens.Common.TGridEvents;
using Velvario.HPV_Solo.Utils;

namespace Velvario.HPV_Solo.Screens.Common {
    /// <summary>
    /// Summary description for TCell.
    /// </summary>
    public class TCell : IDisposable {
        /// <summary>
        /// Used only when drawing the row of sharp signs, so the marks stay on one line whatever
        /// the cell's own format is.
        /// </summary>
        public static StringFormat StringFormatForSharpSigns = new StringFormat(StringFormatFlags.NoWrap);
        public TColumn PColumn;
        public TRow PRow;
        public bool Selected;
        public bool Fixed;
        public bool Focused;
        /// <summary>
        /// Null means the text has not been loaded yet; the Text getter calls SetText to fill it.
        /// </summary>
        private string _Text;

        public object Tag;
        private bool UseIndent;
        /// <summary>
        /// Null unless UseImages is set; otherwise holds the indicator images in drawing order,
        /// filled by SetImages.
        /// </summary>
        private ArrayList Images;
        private bool UseImages;

        private string _Tooltip = "";
        private StringFormat mFormat;
        public bool ShowPlusMinus;
        private Font mFont;
        private Color mColor;
        public bool HasHyperlink;
        /// <summary>
        /// Stays -1 until SetImages adds a hyperlink icon, then holds that icon's position in
        /// Images so OverHyperlink can find it.
        /// </summary>
        private int HyperIndex = -1;
        /// <summary>
        /// -1 means the width must be measured again on the next TextWidth read.
        /// </summary>
        private int _TextWidth = -1;
        /// <summary>
        /// -1 means the cell has never been drawn, so the first Draw records the width without
        /// throwing away the cached text width.
        /// </summary>
        private int mOldWidth = -1;
        /// <summary>
        /// True when the column uses graphical indicators and the row's object matches the column's
        /// class (Task for task columns, Resource otherwise); SetImages then shows one indicator
        /// image instead of the usual icons.
        /// </summary>
        private bool GI;

        /// <summary>
        /// Background patterns for grouped rows, picked by the group's Pattern modulo three, so
        /// pattern 4 uses the second brush.
        /// </summary>
        public static Brush[] GroupBrushes = new Brush[] {
                                                             new HatchBrush(HatchStyle.Percent50,Color.Yellow, Color.White),
                                                             new HatchBrush(HatchStyle.Percent25,Color.Yellow, Color.White),
                                                             new HatchBrush(HatchStyle.Percent25,Color.LightGray, Color.White),
                                                         };

        public static Font FontArial = new Font("Arial", 7.5F);
        /// <summary>
        /// A 1×1 bitmap gives a Graphics that all cells share for measuring strings without needing
        /// a visible control.
        /// </summary>
        public static Bitmap BitmapForGraphics = new Bitmap(1, 1);
        public static Graphics GraphicsForMeasurement = Graphics.FromImage(BitmapForGraphics);

        public System.Type CellType;

        public String Text {
            // Reading Text before it is loaded makes SetText query the row, which also sets the
            // tooltip and the cached width.
            get {
                if (_Text == null) {
                    SetText();
                }
                return _Text;
            }
            set {
                _Text = value;
                // Assigning null leaves the cached width as it is; any other value makes it be
                // measured again at once.
                if (_Text != null) {
                    ResetTextWidth();
                }
            }
        }

        public string Tooltip {
            // For a text cell whose text is not loaded yet, reading Text loads it, and the
            // assignment makes the tooltip equal to that text. Image cells keep the tooltip that
            // SetImages built.
            get {
                if (_Text == null && !UseImages) {
                    Tooltip = Text;
				}
                return _Tooltip;
            }
            set {
                _Tooltip = value;
            }
        }

        private StringAlignment Alignment {
            get {
                // AlignData counts from one, so 1, 2 and 3 map to Near, Center and Far.
                return (StringAlignment)(PColumn.AlignData - 1);
            }
        }

        /// <summary>
        /// A cell has no size of its own: its height comes from the row and its width from the
        /// column.
        /// </summary>
        public int Height {
            get {
                return PRow.Height;
            }
        }

        public int Width {
            get {
                return PColumn.Width;
            }
        }

        public TCell(TColumn _Column, TRow _Row) {
            SharedConstruct(_Column, _Row, null);
        }

        public TCell(TColumn _Column, TRow _Row, object _Tag) {
            SharedConstruct(_Column, _Row, _Tag);
        }

        /// <summary>
        /// The order matters: UseImages and GI must be set before SetImages runs, because SetImages
        /// reads both.
        /// </summary>
        public void SharedConstruct(TColumn _Column, TRow _Row, object _Tag) {
            PColumn = _Column;
            PRow = _Row;
            Tag = _Tag;
            // Image cells are the Indicators field of a task column and the ResourceType field of
            // a resource column, plus any graphical-indicator cell (added below).
            UseImages = (PColumn.FieldType == (int)Velvario.ZENBETRO.Mpp.FieldTypeEnum.Indicators && PColumn.ColumnType == Velvario.ZENBETRO.Mpp.ClassType.Task) ||
                         (PColumn.FieldType == (int)Velvario.ZENBETRO.Mpp.FieldTypeEnum.ResourceType && PColumn.ColumnType == Velvario.ZENBETRO.Mpp.ClassType.Resource);
            GI = PColumn.Indicators != null && (PColumn.ColumnType == Velvario.ZENBETRO.Mpp.ClassType.Task ? PRow.Tag is Velvario.ZENBETRO.Mpp.Task : PRow.Tag is Velvario.ZENBETRO.Mpp.Resource);
            UseImages = UseImages || GI;
            // The indent and the plus/minus sign go only on the name column: Name for tasks,
            // ResourceName for resources.
            UseIndent = (PColumn.FieldType == (int)Velvario.ZENBETRO.Mpp.FieldTypeEnum.Name && PColumn.ColumnType == Velvario.ZENBETRO.Mpp.ClassType.Task) ||
                        (PColumn.FieldType == (int)Velvario.ZENBETRO.Mpp.FieldTypeEnum.ResourceName && PColumn.ColumnType == Velvario.ZENBETRO.Mpp.ClassType.Resource);
            ShowPlusMinus = (PColumn.FieldType == (int)Velvario.ZENBETRO.Mpp.FieldTypeEnum.Name && PColumn.ColumnType == Velvario.ZENBETRO.Mpp.ClassType.Task) ||
                            (PColumn.FieldType == (int)Velvario.ZENBETRO.Mpp.FieldTypeEnum.ResourceName && PColumn.ColumnType == Velvario.ZENBETRO.Mpp.ClassType.Resource);

            Images = SetImages();

            bool inDrawing = true;
            // Without a parent screen the style is looked up as if drawing; with one, the parent's
            // IsLower flag turns that off.
            if (PRow.ParentGrid.ScreenControlParent != null)
                inDrawing = !PRow.ParentGrid.ScreenControlParent.IsLower;

            Velvario.ZENBETRO.Mpp.TextStyle ts = Velvario.HPV_Solo.Utils.TextStyles.GetStyle(this, PRow.ParentGrid.mView, inDrawing);
            mFont = ts.CellFont;
            // Falls back to the shared 7.5 pt Arial when the style gives no font.
            if (mFont == null)
                mFont = FontArial;
            mColor = ts.CellColor;

            mFormat = new StringFormat();
            mFormat.Alignment = Alignment;
        }

        /// <summary>
        /// Disposes every image held in Images and empties the list; the font reference is only
        /// dropped, not disposed.
        /// </summary>
        public void Dispose() {
            if (Images != null) {
                foreach (Image i in Images) {
                    i.Dispose();
                }
                Images.Clear();
            }
            mFont = null;
        }

        public void ResetTextWidth() {
            _TextWidth = -1;
            // Reading TextWidth here measures the width again right away rather than waiting for
            // the next read.
            int i = TextWidth;
        }

        /// <summary>
        /// Example: an indented name row with PRow.Indent 42 and outline symbols hidden gives 42 −
        /// 14 = 28. A row that is not indented gets 14, which becomes 0 when outline symbols are
        /// hidden. The result is never negative.
        /// </summary>
        public int Indent {
            get {
                int j = 0;
                if (UseIndent) {
                    if (PRow.IndentName) {
                        j = PRow.Indent;
                    }
                    else {
                        j = 14;
                    }
                    if (PRow.ShowOutlineSymbols == false) {
                        j -= 14;
                    }
                }
                if (j < 0) {
                    j = 0;
                }
                return j;
            }
        }

        public bool TextIncomplete {
            get {
                // An image cell counts as incomplete when its icons plus padding are wider than
                // the column.
                if (UseImages) {
                    return Width < TextWidth;
                }
                int CharactersFitted, LinesFitted;
                StringFormat sf1 = (StringFormat)mFormat.Clone();
                // Measures the text in the space left after the indent and a 3-pixel margin. The
                // text is incomplete when fewer characters fit than it has.
                GraphicsForMeasurement.MeasureString(Text, mFont, new SizeF(Width - Indent - 3, Height), sf1, out CharactersFitted, out LinesFitted);
                return Text != null && CharactersFitted < Text.Length;
            }
        }

        public int TextWidth {
            get {
                // The width is measured again when the cache was reset or the text is not loaded.
                // Reading Text in the else branch loads it.
                if (_TextWidth == -1 || _Text == null) {
                    if (UseImages) {
                        // Each icon counts as 18 pixels plus 4, so three icons in an indented name
                        // cell give 4 + 54 + 14 + 6 = 78.
                        _TextWidth = 4 + Images.Count * 18;
                    }
                    else if (Text != null) {
                        _TextWidth = 4 + (int)GraphicsForMeasurement.MeasureString(Text, mFont).Width;
                    }
                    _TextWidth += Indent + 6;
                    // Bold text gets one extra pixel.
                    if (mFont.Bold) {
                        _TextWidth++;
                    }
                }
                return _TextWidth;
            }
        }

        public void SetText() {
            string old = _Text;

            // CellType is refreshed on every load; Draw uses it to decide whether an overlong
            // value is shown as sharp signs.
            CellType = PRow.GetCellType(PRow.GetFieldID(PColumn.FieldType));

            if (UseImages == false) {
                // Text cells take their string from the row. The width is measured again only when
                // the string changed, and the tooltip is kept equal to the text.
                _Text = PRow.GetText(PColumn.FieldType, PColumn.Fixed);
                if (_Text != old) {
                    ResetTextWidth();
                }
                if (UseImages == false)
                    Tooltip = _Text;
            }
            else {
                // Image cells have no text, but their width is still measured again.
                ResetTextWidth();
            }
            // Called after every load, whether the cell shows text or images.
            PColumn.SetTitle();
        }

        /// <summary>
        /// Returns null for cells that do not show images. Otherwise it fills a list from one of
        /// three sources and sets Tooltip from a text built alongside: the task in PRow.Tag, the
        /// resource in PRow.Tag, or an assignment in PRow.Tag2. The task and resource branches run
        /// only when Tag2 is null.
        /// </summary>
        private ArrayList SetImages() {
            ArrayList al = null;
            if (UseImages) {
                al = new ArrayList();
                if (PRow.Tag2 == null && PRow.Tag != null && PRow.Tag is Velvario.ZENBETRO.Mpp.Task && ((Velvario.ZENBETRO.Mpp.Task)PRow.Tag).IsNull == false) {
                    Velvario.ZENBETRO.Mpp.Task t = (Velvario.ZENBETRO.Mpp.Task)PRow.Tag;

                    System.Text.StringBuilder tooltip = new System.Text.StringBuilder();

                    // Without graphical indicators the icons are added in a fixed order:
                    // subproject, constraint or deadline or complete, recurring, notes, hyperlink,
                    // calendar. Each icon adds a localized paragraph to the tooltip.
                    if (GI == false) {
                        if (t.IsSubproject) {
                            al.Add(Indicators.tasktype.Images[2]);
                            tooltip.Append(PRow.mppFile.Lang.ValueForKey("kTooltip_Indicators_Subproject").Replace("%1", t.SubprojectFile));
                            tooltip.Append("\n\n");
                        }

                        if (t.PercentComplete.Percent < 100) {
                            // the constraint 
                            if (t.ConstraintType != null) {
                                switch (t.ConstraintType.Type) {
                                    // The four fixed or latest-date constraints share one icon.
                                    // The two earliest-date constraints below use the other, and
                                    // any other constraint type adds nothing.
                                    case Velvario.ZENBETRO.Mpp.ConstraintTypeEnum.MUST_START_ON:
                                    case Velvario.ZENBETRO.Mpp.ConstraintTypeEnum.MUST_FINISH_ON:
                                    case Velvario.ZENBETRO.Mpp.ConstraintTypeEnum.FINISH_NO_LATER_THAN:
                                    case Velvario.ZENBETRO.Mpp.ConstraintTypeEnum.START_NO_LATER_THAN:
                                        al.Add(Indicators.constraint.Images[1]);
                                        tooltip.Append(PRow.mppFile.Lang.ValueForKey("kTooltip_Indicators_Constraint").Replace("%1", t.ConstraintType.ToString(Global.lang)).Replace("%2", t.ConstraintDate.ToShortDateString()));
                                        tooltip.Append("\n\n");
                                        break;
                                    case Velvario.ZENBETRO.Mpp.ConstraintTypeEnum.FINISH_NO_EARLIER_THAN:
                                    case Velvario.ZENBETRO.Mpp.ConstraintTypeEnum.START_NO_EARLIER_THAN:
                                        al.Add(Indicators.constraint.Images[0]);
                                        tooltip.Append(PRow.mppFile.Lang.ValueForKey("kTooltip_Indicators_Constraint").Replace("%1", t.ConstraintType.ToString(Global.lang)).Replace("%2", t.ConstraintDate.ToShortDateString()));
                                        tooltip.Append("\n\n");
                                        break;
                                }
                            }

                            // the deadline
                            if (t.Deadline != null && t.Deadline.Date != DateTime.MinValue && t.Deadline.Date != System.DateTime.MinValue &&
                                t.Deadline.Ticks < t.Finish.Ticks) {
                                // A deadline icon appears only when a real deadline date lies
                                // before the task's finish.
                                al.Add(Indicators.miscellaneous.Images[0]);
                                tooltip.Append(PRow.mppFile.Lang.ValueForKey("kTooltip_Indicators_Deadline").Replace("%1", t.Finish.ToShortDateString()).Replace("%2", t.Deadline.ToShortDateString()));
                                tooltip.Append("\n\n");
                            }
                        }
                        else {
                            // % complete = 100.0
                            al.Add(Indicators.tasktype.Images[1]);
                            tooltip.Append(PRow.mppFile.Lang.ValueForKey("kTooltip_Indicators_Complete").Replace("%1", t.Finish.ToShortDateString()));
                            tooltip.Append("\n\n");
                        }

                        // does the thing recur?
                        if (t.RecurringTask != null) {
                            // The recurring tooltip fills in the number of occurrences and the
                            // first and last dates.
                            al.Add(Indicators.tasktype.Images[6]);
                            tooltip.Append(PRow.mppFile.Lang.ValueForKey("kTooltip_Indicators_Reccuring").Replace("%1", t.RecurringTask.NumberOfOccurances.ToString()).Replace("%2", t.RecurringTask.StartDate.ToShortDateString()).Replace("%3", t.RecurringTask.FinishDate.ToShortDateString()));
                            tooltip.Append("\n\n");
                        }

                        // Notes
                        if (t.Notes != null && t.Notes != string.Empty) {
                            // The notes are RTF, so a temporary RichTextBox turns them into plain
                            // lines. Each line is cut into pieces of at most 64 characters, and at
                            // most six pieces are kept in total. A 150-character line gives pieces
                            // of 64, 64 and 22.
                            al.Add(Indicators.miscellaneous.Images[3]);
                            RichTextBox rtb = new RichTextBox();
                            rtb.Rtf = t.Notes;
                            tooltip.Append(PRow.mppFile.Lang.ValueForKey("kFRMTaskInfo_Notes_Notes"));
                            tooltip.Append("\n");
                            string[] ss = new string[6];
                            int j = 0;
                            for (int i = 0; i < rtb.Lines.Length; i++) {
                                int k = 0;
                                while (rtb.Lines[i].Length > (k + 64)) {
                                    ss[j] = rtb.Lines[i].Substring(k, 64);
                                    k += 64;
                                    j++;
                                    if (j == 6)
                                        break;
                                }
                                if (j == 6)
                                    break;

                                ss[j] = rtb.Lines[i].Substring(k, rtb.Lines[i].Length - k);
                                j++;
                                if (j == 6)
                                    break;
                            }
                            for (int k = 0; k < j; k++) {
                                tooltip.Append(ss[k]);
                                tooltip.Append("\n");
                            }
                            tooltip.Append("\n");
                            rtb.Dispose();
                        }

                        // Hyperlink
                        if (t.Hyperlink != null) {
                            // HyperIndex records where the hyperlink icon sits among the icons
                            // added so far, so OverHyperlink can locate it by slot.
                            HasHyperlink = true;
                            HyperIndex = al.Count;
                            al.Add(Indicators.miscellaneous.Images[1]);
                            tooltip.Append(t.Hyperlink);
                            tooltip.Append("\n\n");
                        }
                        // calendar
                        if (t.TaskCalendar != null) {
                            al.Add(Indicators.tasktype.Images[0]);
                            tooltip.Append(PRow.mppFile.Lang.ValueForKey("kTooltip_Indicators_Calendar").Replace("%1", t.TaskCalendar.Name));
                            tooltip.Append("\n\n");
                        }
                    }
                    else {
                        // With graphical indicators the cell shows the one image that the column's
                        // indicator set picks for this task. The tooltip shows the row's value
                        // only when ShowValues is set.
                        al.Add(Velvario.ZENBETRO.Mpp.GraphicalIndicators.Images.Images[PColumn.Indicators.GetImageID(t)]);
                        tooltip.Append(PColumn.Indicators.ShowValues ? PRow.GetText(PColumn.FieldType, PColumn.Fixed) : "");
                    }

                    Tooltip = tooltip.ToString();
                }


                // The resource branch only shows a notes icon, using the same 64-character,
                // six-piece cut as the task notes.
                if (PRow.Tag2 == null && PRow.Tag != null && PRow.Tag is Velvario.ZENBETRO.Mpp.Resource && ((Velvario.ZENBETRO.Mpp.Resource)PRow.Tag).IsNull == false) {
                    Velvario.ZENBETRO.Mpp.Resource r = (Velvario.ZENBETRO.Mpp.Resource)PRow.Tag;
                    System.Text.StringBuilder tooltip = new System.Text.StringBuilder();
                    if (GI == false) {
                        if (r.Notes != string.Empty) {
                            al.Add(Indicators.miscellaneous.Images[3]);
                            RichTextBox rtb = new RichTextBox();
                            rtb.Rtf = r.Notes;
                            tooltip.Append(PRow.mppFile.Lang.ValueForKey("kFRMTaskInfo_Notes_Notes") + "\n");
                            string[] ss = new string[6];
                            int j = 0;
                            for (int i = 0; i < rtb.Lines.Length; i++) {
                                int k = 0;
                                while (rtb.Lines[i].Length > (k + 64)) {
                                    ss[j] = rtb.Lines[i].Substring(k, 64);
                                    k += 64;
                                    j++;
                                    if (j == 6)
                                        break;
                                }
                                if (j == 6)
                                    break;

                                ss[j] = rtb.Lines[i].Substring(k, rtb.Lines[i].Length - k);
                                j++;
                                if (j == 6)
                                    break;
                            }
                            for (int k = 0; k < j; k++) {
                                tooltip.Append(ss[k]);
                                tooltip.Append("\n");
                            }
                            tooltip.Append("\n");
                            rtb.Dispose();
                        }
                    }
                    else {
                        al.Add(Velvario.ZENBETRO.Mpp.GraphicalIndicators.Images.Images[PColumn.Indicators.GetImageID(r)]);
                        tooltip.Append(PColumn.Indicators.ShowValues ? PRow.GetText(PColumn.FieldType, PColumn.Fixed) : "");
                    }
                    Tooltip = tooltip.ToString();
                }

                // An assignment row is recognised by Tag2. It only shows a notes icon. With
                // graphical indicators it adds no image, and its tooltip is empty.
                if (PRow.Tag2 != null && PRow.Tag2 is Velvario.ZENBETRO.Mpp.ResourceAssignment) {
                    Velvario.ZENBETRO.Mpp.ResourceAssignment rA = (Velvario.ZENBETRO.Mpp.ResourceAssignment)PRow.Tag2;
                    System.Text.StringBuilder tooltip = new System.Text.StringBuilder();

                    if (GI == false) {
                        if (rA.Notes != null && rA.Notes != string.Empty) {
                            al.Add(Indicators.miscellaneous.Images[3]);
                            RichTextBox rtb = new RichTextBox();
                            rtb.Rtf = rA.Notes;
                            tooltip.Append(PRow.mppFile.Lang.ValueForKey("kFRMTaskInfo_Notes_Notes") + "\n");
                            string[] ss = new string[6];
                            int j = 0;
                            for (int i = 0; i < rtb.Lines.Length; i++) {
                                int k = 0;
                                while (rtb.Lines[i].Length > (k + 64)) {
                                    ss[j] = rtb.Lines[i].Substring(k, 64);
                                    k += 64;
                                    j++;
                                    if (j == 6)
                                        break;
                                }
                                if (j == 6)
                                    break;

                                ss[j] = rtb.Lines[i].Substring(k, rtb.Lines[i].Length - k);
                                j++;
                                if (j == 6)
                                    break;
                            }
                            for (int k = 0; k < j; k++) {
                                tooltip.Append(ss[k]);
                                tooltip.Append("\n");
                            }
                            tooltip.Append("\n");
                            rtb.Dispose();
                        }
                    }
                    Tooltip = tooltip.ToString();
                }
            }
            return al;
        }


        /// <summary>
        /// Grows the row one line at a time until its height covers the measured text height. This
        /// assumes PRow.Height grows with PRow.Rows. The grid is told once, with the row's index
        /// and final line count, and only when something changed. Nothing happens unless the parent
        /// screen allows resizing rows.
        /// </summary>
        public void EnlargeTheRowToFitLargeFonts(bool InvalidateScreenControl) {
            if (PRow.ParentGrid.ScreenControlParent != null && PRow.ParentGrid.ScreenControlParent.CanResizeRowsInGrid == true) {
                float mHeight = GraphicsForMeasurement.MeasureString(Text, mFont).Height;
                bool Changed = false;
                while (PRow.Height < mHeight) {
                    PRow.Rows++;
                    Changed = true;
                }
                if (Changed)
                    PRow.ParentGrid.RaiseNumberOfRowsForRowChanged(PRow.ParentGrid.TRows.IndexOf(PRow), PRow.Rows, InvalidateScreenControl);
            }
        }

        public void Draw(Graphics g, int x, int y) {
            // Screen drawing at 100 percent with light gray grid lines, indent and plus/minus
            // allowed.
            Draw(g, x, y, false, 100, 100);
        }

        public void Draw(Graphics g, int x, int y, Pen mVPen, Pen mHPen, bool allowIndent, bool allowPlusMinus) {
            Draw(g, x, y, false, 100, 100, mVPen, mHPen, allowIndent, allowPlusMinus);
        }

        public void Draw(Graphics g, int x, int y, bool print, int xZoom, int yZoom) {
            Draw(g, x, y, print, xZoom, yZoom, Pens.LightGray, Pens.LightGray, true, true);
        }

        public void Draw(Graphics g, int x, int y, bool print, int xZoom, int yZoom, Pen mVPen, Pen mHPen, bool allowIndent, bool allowPlusMinus) {
            // The column's position decides whether grouping applies. Grouping covers the name
            // column and every column to its right, and only when a view is set and the grid is
            // grouped.
            int index = PColumn.ParentGrid.TColumns.IndexOf(PColumn);

            bool GroupingOn = PColumn.ParentGrid.mView != null &&
                              !PColumn.ParentGrid.HasNoGroup &&
                              PColumn.ParentGrid.IndexOfNameColumnValue != -1 && index >= PColumn.ParentGrid.IndexOfNameColumnValue;


            if (PRow.Visible && Width > 0) {
                // Reading Text first makes sure the value and CellType are loaded before anything
                // is measured.
                string s = Text;

                EnlargeTheRowToFitLargeFonts(true);

                int xyZoom = (xZoom + yZoom) / 2;
                int zoom = Math.Min(xZoom, yZoom);
                // When the column was resized since the last draw, the cached text width is thrown
                // away. The first draw only records the width.
                if (mOldWidth != PColumn.Width) {
                    if (mOldWidth != -1) {
                        ResetTextWidth();
                    }
                    mOldWidth = PColumn.Width;
                }


                // Single-line rows stay on one line and are cut at a character. Rows with several
                // lines wrap, are cut at a word, and show only whole lines.
                mFormat.Trimming = (PRow.Rows == 1 ? StringTrimming.Character : StringTrimming.Word);
                mFormat.FormatFlags = (PRow.Rows > 1 ? StringFormatFlags.LineLimit : StringFormatFlags.NoWrap);

                // Zoom is a percentage: a 120-pixel column at 150 percent draws 180 pixels wide.
                int W = (Width * xZoom) / 100;
                int H = (Height * yZoom) / 100;

                Rectangle rectangle = new Rectangle(x, y, W, H);
                Rectangle rectangle2 = rectangle;

                // The clip is saved here and put back at the end, so changes made while drawing do
                // not leak into the next cell.
                Region saveRgn = g.Clip;

                Font defaultMFont = mFont;
                if (zoom != 100) {
                    // A scaled copy of the font is used while drawing, built from the smaller of
                    // the two zooms: 8 pt at 75 percent becomes 6 pt. It is disposed and replaced
                    // by the original at the end.
                    mFont = new Font(defaultMFont.Name, defaultMFont.Size * zoom / 100F, defaultMFont.Style);
                }
                mFormat.Alignment = Alignment;
                System.Drawing.Brush b = null;
                Velvario.ZENBETRO.Mpp.Group.GroupBy gb = null;

                if (GroupingOn && PRow.Tag != null && index >= PColumn.ParentGrid.IndexOfNameColumnValue) {
                    if (PRow.Tag is Velvario.ZENBETRO.Mpp.Task) {
                        gb = (PRow.Tag as Velvario.ZENBETRO.Mpp.Task).GroupStyle;
                    }
                    else if (PRow.Tag is Velvario.ZENBETRO.Mpp.Resource) {
                        gb = (PRow.Tag as Velvario.ZENBETRO.Mpp.Resource).GroupStyle;
                    }
                    if (gb != null) {
                        // The group brush wins over the plain background when the row's task or
                        // resource has a group style.
                        b = GroupBrushes[gb.Pattern % GroupBrushes.Length];
                    }
                }

                if (Fixed) {
                    if (b == null) {
                        // Fixed cells print white and show the control color on screen, a darker
                        // shade when selected. The border is a light gray line when printing
                        // (stretched one pixel up) and a raised 3D edge on screen.
                        if (print) {
                            b = new SolidBrush(Color.White);
                        }
                        else {
                            if (PRow.Selected || PColumn.Selected || Selected) {
                                b = new SolidBrush(SystemColors.ControlDark);
                            }
                            else {
                                b = new SolidBrush(SystemColors.Control);
                            }
                        }
                    }
                    g.FillRectangle(b, rectangle);
                    if (print) {
                        ControlPaint.DrawBorder(g, new Rectangle(rectangle.Left, rectangle.Top - 1, rectangle.Width, rectangle.Height + 1),
                            Color.LightGray, ButtonBorderStyle.Solid);
                    }
                    else {
                        ControlPaint.DrawBorder3D(g, rectangle, Border3DStyle.RaisedInner);
                    }
                }
                else {
                    if (b == null) {
                        b = System.Drawing.Brushes.White;
                    }
                    // without the main window (the web's print) highlighting is on, as the setting's default
                    if (PRow.Highlighted && (Global.app == null || Global.app.AppSettings.ShowHighlight)) {
                        // Highlighted rows use the theme's cell background on screen and the
                        // normal brush when printed. Without a running app, highlighting counts as
                        // turned on.
                        g.FillRectangle(print ? b : new SolidBrush(XPTheme.SystemColors_CellBackground), rectangle);
                    }
                    else if (Focused == false || print) {
                        // The fill stops one pixel short on the right and bottom so the grid lines
                        // drawn later stay visible. A focused cell on screen gets no fill here.
                        if (PRow.Selected || PColumn.Selected || Selected) {
                            g.FillRectangle(print ? b : new SolidBrush(XPTheme.SystemColors_CellBackground), rectangle.Left, rectangle.Top, rectangle.Width - 1, rectangle.Height - 1);
                        }
                        else
                            g.FillRectangle(b, rectangle.Left, rectangle.Top, rectangle.Width - 1, rectangle.Height - 1);
                    }
                }
                // The text box is inset by one pixel on every side; rectangle2 keeps the full cell
                // box for the checks further down.
                rectangle.X += 1;
                rectangle.Y += 1;
                rectangle.Width -= 2;
                rectangle.Height -= 2;

                allowIndent = (UseIndent ? allowIndent : false);
                if (allowIndent) {
                    int Indent1 = (Indent * xZoom) / 100;
                    rectangle.X += Indent1;
                    rectangle.Width -= Indent1;
                }
                // When the plus/minus sign is not drawn, the text moves back left by the unzoomed
                // indent, or by 14 pixels less for an italic font.
                if (allowIndent && !allowPlusMinus) {
                    if (mFont.Italic) {
                        rectangle.X -= (Indent - 14);
                    }
                    else
                        rectangle.X -= Indent;
                }
                // The box is kept at least one pixel wide even in a very narrow column.
                if (rectangle.Width < 1)
                    rectangle.Width = 1;
                if (UseImages) {
                    // Icon slots take the zoomed width of the first image, or 18 when the list is
                    // empty. Only as many icons as fit in W − 2 are drawn: W 100 with 16-pixel
                    // icons gives 98 / 16 = 6.
                    int ImageWidth = Images.Count > 0 ? (((Image)Images[0]).Width * xZoom) / 100 : 18;
                    int NumberOfImages = Math.Min(Images.Count, (W - 2) / ImageWidth);
                    int X = x + 2;
                    switch (Alignment) {
                        case StringAlignment.Near:
                            X = x + 2;
                            break;
                        case StringAlignment.Center:
                            X = x + (W - NumberOfImages * ImageWidth) / 2;
                            break;
                        case StringAlignment.Far:
                            X = x + W - 2 - NumberOfImages * ImageWidth;
                            break;
                    }
                    Rectangle rect = new Rectangle(0, 0, W - 4, H);
                    for (int i = 0; i < NumberOfImages; i++) {
                        Image image = (Image)Images[i];
                        if (xZoom == 100) {
                            // At 100 percent each image is drawn at its own size, clipped to a
                            // source box of W − 4 by H. Otherwise it is scaled by the smaller zoom
                            // and stepped by the zoomed slot width.
                            g.DrawImage(image, X, y, rect, GraphicsUnit.Pixel);
                            X += image.Width + 1;
                        }
                        else {
                            g.DrawImage(image, X, y, (float)image.Width * zoom / 100F, image.Height * zoom / 100F);
                            X += ImageWidth + 1;
                        }
                    }
                }
                else {
                    // Values of other types (not strings, text lists, relation lists or integers)
                    // that do not fit on a single line are drawn as a row of sharp signs instead
                    // of a cut-off value.
                    if (CellType != null && CellType != typeof(string) && CellType != typeof(Velvario.ZENBETRO.Mpp.MPPTextList) && CellType != typeof(Velvario.ZENBETRO.Mpp.MPPRelationList) && CellType != typeof(Int32)) {
                        if (TextIncomplete && mFormat.FormatFlags == StringFormatFlags.NoWrap) {
                            g.DrawString("########################################", mFont, new SolidBrush(mColor), rectangle, StringFormatForSharpSigns);
                        }
                        else
                            g.DrawString(Text, mFont, new SolidBrush(mColor), rectangle, mFormat);
                    }
                    else {
                        g.DrawString(Text, mFont, new SolidBrush(mColor), rectangle, mFormat);
                    }
                    allowPlusMinus = (!ShowPlusMinus ? false : allowPlusMinus);
                    if (PRow.HasPlusMinus) {
                        if (allowPlusMinus && !print) {
                            // Image 0 (collapse state) is shown when the row is collapsed or its
                            // subproject must still be loaded, image 1 when it is expanded. The
                            // sign sits 13 pixels left of the text and is drawn only if it lies
                            // fully inside the cell.
                            Image image = PlusMinus.Images.Images[((!PRow.Expanded || PRow.MustLoadSubProject) ? 0 : 1)];
                            int X = (rectangle.X - 14) + 1;
                            if (X >= rectangle2.X && ((X + 9) < rectangle2.Right)) {
                                g.DrawImage(image, X, rectangle.Y + 2);
                            }
                        }
                    }
                }
                if (!Fixed) {
                    // Non-fixed cells draw their own right and bottom grid lines on the last pixel
                    // column and row.
                    g.DrawLine(mVPen, x + W - 1, y, x + W - 1, (y + H) - 1);
                    g.DrawLine(mHPen, x, (y + H) - 1, (x + W) - 1, (y + H) - 1);
                }

                // On the name column, each ancestor row that has a group style paints a 14-pixel
                // pattern strip at that ancestor's indent level, so nested groups show as bands on
                // the left.
                if (GroupingOn && index == PColumn.ParentGrid.IndexOfNameColumnValue) {
                    for (Velvario.HPV_Solo.Screens.Common.TGridEvents.TRow trow = PRow.Parent; trow != null; trow = trow.Parent) {
                        if (trow.Tag is Velvario.ZENBETRO.Mpp.Task) {
                            gb = (trow.Tag as Velvario.ZENBETRO.Mpp.Task).GroupStyle;
                        }
                        else if (trow.Tag is Velvario.ZENBETRO.Mpp.Resource) {
                            gb = (trow.Tag as Velvario.ZENBETRO.Mpp.Resource).GroupStyle;
                        }
                        if (gb != null) {
                            Brush bbgb = GroupBrushes[gb.Pattern % GroupBrushes.Length];

                            int X = Math.Max(-15, rectangle2.Left);
                            TCell tc = (TCell)trow.Cells[index];
                            if (tc.UseIndent)
                                X += (tc.Indent - 14) * xZoom / 100;
                            g.FillRectangle(bbgb, X, rectangle2.Top, 14 * xZoom / 100, rectangle2.Height + 2);
                        }
                    }
                }


                // The focus frame is a 2-pixel black rectangle, drawn on screen only.
                if (Focused) {
                    if (!print) {
                        Pen p = new Pen(Brushes.Black, 2);
                        g.DrawRectangle(p, x, y, W - 1, H - 1);
                    }
                }
                if (mFont != defaultMFont && mFont != null)
                    mFont.Dispose();
                mFont = defaultMFont;

                g.SetClip(saveRgn, CombineMode.Replace);
            }
        }

        public bool ShowTooltip() {
            // Image cells always offer a tooltip; text cells only when their text is cut off.
            return TextIncomplete || UseImages;
        }

        /// <summary>
        /// The point is taken relative to the cell's left edge. It uses fixed 18-pixel slots, which
        /// matches Draw's icon layout at 100 percent zoom. A hit covers the first 17 pixels of the
        /// hyperlink icon's slot.
        /// </summary>
        public bool OverHyperlink(Point mPoint) {
            bool b = false;


            int NumberOfImages = Math.Min(Images.Count, (Width - 2) / 18);
            int Left = 0;
            int X = Left + 2;
            switch (Alignment) {
                case StringAlignment.Near:
                    X = Left + 2;
                    break;
                case StringAlignment.Center:
                    X = Left + (Width - NumberOfImages * 18) / 2;
                    break;
                case StringAlignment.Far:
                    X = Left + Width - 2 - NumberOfImages * 18;
                    break;
            }
            // The hyperlink icon counts only when its slot is among the icons that fit in the
            // column.
            if (HyperIndex < NumberOfImages) {
                X += HyperIndex * 18;

                if (mPoint.X >= X && mPoint.X <= X + 18 - 2) {
                    b = true;
                }
            }
            return b;
        }

        public override string ToString() {
            // A cell without text gives an empty string.
            if (Text == null)
                return "";
            return Text.Replace(",", " "); // comma confuses CSDL.
        }

    }
}
