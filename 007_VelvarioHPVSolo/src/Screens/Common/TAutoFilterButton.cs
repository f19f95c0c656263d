/*
 * Gives one grid column a small auto-filter button and a drop-down list of filter choices.
 * SetNewPosition records the cell rectangle and creates and places the button, so it must run
 * before any click. A click builds a new list box under the button from the column's
 * ColumnAutoFilter entries and the view's task or resource values. Releasing the left mouse button
 * or pressing Return applies the chosen entry through Activate, and losing focus only closes the
 * list. Dispose releases the button and any open list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.HPV_Solo.Screens.Common
{
    // Trivial class to keep the autofiler button parameter on the grid control
    public class TAutoFilterButton
    {
        /// <summary>
        /// Created lazily in SetNewPosition; stays null for columns that get no button.
        /// </summary>
        private Button mButton;
        private ListBox mListBox;
        private GridControl mGridControl;
        private MPPFile mFile;

        private bool mFixed = false;
        /// <summary>
        /// Cell rectangle from the last SetNewPosition call. The click handler reuses it to place
        /// the list.
        /// </summary>
        private int Left = 0;
        private int Top = 0;
        private int Width = 0;
        private int Height = 0;
        /// <summary>
        /// Filled from the view's tasks or resources according to mClassType. For any other class
        /// type it keeps its previous value, which is null on the first click.
        /// </summary>
        private ArrayList mItems;
        private int mFieldType;
        private ClassType mClassType;
        private ScreenTypes mScreenType;
        private bool mVisible;
        private AutoFilter mAutoFilter;
        private ColumnAutoFilter mColumnAutoFilter;

        public int FieldType { set { mFieldType = value; } }

        /// <summary>
        /// Records the flag even when no button exists yet, and applies it to the button once that
        /// button has been created.
        /// </summary>
        public bool ButtonVisible { get { return mVisible; } set { if (mButton != null) { mButton.Visible = value; } mVisible = value; } }

        /// <summary>
        /// Fixed columns and the two field types tested below get no button; every other column
        /// does.
        /// </summary>
        private bool HasAutoFilterButton
        {
            get
            {
                if (mFixed)
                {
                    return false;
                }
                else
                {
                    if (mFieldType == 86) return false;
                    if (mFieldType == 205) return false;
                    return true;
                }
            }
        }

        public AutoFilter AutoFilter { get { return mAutoFilter; } set { mAutoFilter = value; } }
        public ColumnAutoFilter ColumnAutoFilter { get { return mColumnAutoFilter; } set { mColumnAutoFilter = value; } }

        /// <summary>
        /// The filter is taken from the upper view when the object is built. Because of the `as`
        /// cast, mColumnAutoFilter is null when the entry for this field type is not a
        /// ColumnAutoFilter.
        /// </summary>
        public TAutoFilterButton(GridControl mGridControl, TColumn mTColumn)
        {
            mAutoFilter = Global.app.upperView.View.AutoFilter;

            this.mGridControl = mGridControl;
            this.mFieldType = mTColumn.FieldType;
            this.mClassType = mTColumn.ColumnType;
            this.mScreenType = mGridControl.ScreenType;
            mColumnAutoFilter = mAutoFilter.Columns[mFieldType] as ColumnAutoFilter;
            mFixed = mTColumn.Fixed;
            mFile = mGridControl.mFile;
        }

        public void SetNewPosition(int x, int y, int w, int h)
        {
            if (!HasAutoFilterButton)
            {
                this.ButtonVisible = false;
                return;
            }

            this.Left = x;
            this.Top = y;
            this.Width = w;
            this.Height = h;

            // The button is built only once, so its image reflects whether the filter was active
            // at creation time. Index 3 is used for an active filter and 2 otherwise.
            if (mButton == null)
            {
                mButton = new Button();
                if (mAutoFilter.isActive(mFieldType))
                {
                    mButton.ImageIndex = 3;
                }
                else
                {
                    mButton.ImageIndex = 2;
                }
                mButton.ImageList = mGridControl.imageListContext;
                mButton.Size = new Size(15, 16);
                mButton.Click += new EventHandler(buttonAutoFilter_Click);
                mButton.BackColor = SystemColors.ButtonFace;
                mButton.TabStop = false;

                mGridControl.Controls.Add(mButton);
            }

            // For example, x=100, y=20, w=80, h=20 gives (163, 22). The 15-pixel button then sits
            // 2 pixels inside the right edge and is centred vertically.
            mButton.Location = new Point(x + Width - 17, y + ((Height - 16) / 2));
        }

        private void buttonAutoFilter_Click(object sender, EventArgs e)
        {
            if (mListBox == null)
            {
                mListBox = new ListBox();
            }
            // Narrow columns get a 124-pixel list right-aligned to the cell; for example, Left=100
            // and Width=80 give x=54. Wider columns get a list as wide as the column, starting 2
            // pixels to its left.
            if (Width < 124)
            {
                mListBox.Location = new Point(Left + Width - 126, mButton.Top + 16);
                mListBox.Size = new Size(124, 182);
            }
            else
            {
                mListBox.Location = new Point(Left - 2, mButton.Top + 16);
                mListBox.Size = new Size(Width, 182);
            }
            // Keeps the list from starting beyond the grid's left edge.
            if (mListBox.Left < 0)
            {
                mListBox.Location = new Point(0, mButton.Top + 16);
            }
            mListBox.BorderStyle = BorderStyle.FixedSingle;
            mListBox.LostFocus += new EventHandler(listBoxAutoFilter_LostFocus);
            mListBox.MouseUp += new MouseEventHandler(listBoxAutoFilter_MouseUp);
            mListBox.KeyUp += new KeyEventHandler(listBoxAutoFilter_KeyUp);
            mListBox.MouseMove += new MouseEventHandler(listBoxAutoFilter_MouseMove);
            mListBox.Items.Clear();

            // Any exception while copying AllItems is swallowed. The list keeps the entries added
            // so far, and the value entries are still appended below them.
            try
            {
                foreach (Object tag in mColumnAutoFilter.AllItems)
                {
                    mListBox.Items.Add(tag);
                }
            }
            catch
            {
            }

            // GroupActive is set before GetObjectList builds the value entries. It is false when
            // the view is grouped and otherwise follows the project's ShowSummaryTasks setting.
            if (!Global.app.upperView.View.HasNoGroup)
            {
                mAutoFilter.GroupActive = false;
            }
            else
            {
                mAutoFilter.GroupActive = mFile.ProjectHeader.ShowSummaryTasks;
            }
            switch (mClassType)
            {
                case ClassType.TASK:
                    mItems = mGridControl.mView.AllTasks;
                    break;
                case ClassType.RESOURCE:
                    mItems = mGridControl.mView.AllResources;
                    break;
                default:
                    break;
            }
            mListBox.Items.AddRange(mAutoFilter.GetObjectList(mFile, mItems, mColumnAutoFilter.FieldType));

            // At most 10 rows are shown, plus 2 pixels for the border. For example, 4 items with
            // ItemHeight 13 give 54 pixels, and 25 items give 132 pixels with scrolling.
            if (mListBox.Items.Count < 10)
            {
                mListBox.Height = mListBox.ItemHeight * mListBox.Items.Count + 2;
            }
            else
            {
                mListBox.Height = mListBox.ItemHeight * 10 + 2;
            }
            // Setting Text selects the entry whose text matches the column's current selection, if
            // one exists.
            mListBox.Text = mColumnAutoFilter.SelectedItem.ToString();
            mListBox.BringToFront();
            mGridControl.Controls.Add(mListBox);
            mListBox.Visible = true;
            // Focus is required so that LostFocus fires and closes the list when the user clicks
            // elsewhere.
            mListBox.Focus();
        }

        /// <summary>
        /// Hover tracking happens only with no button pressed. Outside the items, IndexFromPoint
        /// returns -1, which clears the selection.
        /// </summary>
        private void listBoxAutoFilter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.None)
            {
                return;
            }
            mListBox.SelectedIndex = mListBox.IndexFromPoint(e.X, e.Y);
        }

        /// <summary>
        /// A left-button release applies the hovered entry, then discards the list so the next
        /// click builds a fresh one.
        /// </summary>
        private void listBoxAutoFilter_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }
            Activate();
            if (mListBox != null)
            {
                mListBox.Dispose();
                mListBox = null;
            }
        }

        private void listBoxAutoFilter_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Return)
            {
                return;
            }
            Activate();
            if (mListBox != null)
            {
                mListBox.Dispose();
                mListBox = null;
            }
        }

        /// <summary>
        /// Closes the list without applying anything.
        /// </summary>
        private void listBoxAutoFilter_LostFocus(object sender, EventArgs e)
        {
            if (mListBox != null)
            {
                mListBox.Dispose();
                mListBox = null;
            }
        }

        /// <summary>
        /// Must run before the list is disposed, since it reads the list's selected item. A null
        /// selection or an unknown item type only repaints the grid.
        /// </summary>
        private void Activate()
        {
            if (mListBox == null)
            {
                return;
            }
            mGridControl.Invalidate();

            Object mListBoxObject = mListBox.SelectedItem;

            if (mListBoxObject is AutoFilterListItemGenericTag)
            {
                AutoFilterListItemGenericTag tag = mListBox.SelectedItem as AutoFilterListItemGenericTag;
                switch (tag.InformationType)
                {
                    case AutoFilterListItemGenericTag.GenericInformationTypes.All:
                        mColumnAutoFilter.SelectedItem = mListBoxObject as AutoFilterListItem;
                        Global.app.SwitchToAutoFilter();
                        break;
                    // "All" is stored as the column's selection like a value would be. "Custom"
                    // instead asks the ScreenControl two parent levels up to open its chooser.
                    case AutoFilterListItemGenericTag.GenericInformationTypes.Custom:
                        (mGridControl.Parent.Parent as ScreenControl).AutoFilter_Choose(mAutoFilter, mColumnAutoFilter);
                        break;
                    default:
                        break;
                }
                return;
            }

            // A value entry becomes the column's selection, and the application then switches to
            // auto-filter mode.
            if (mListBoxObject is AutoFilterListItemValueTag)
            {
                mColumnAutoFilter.SelectedItem = mListBoxObject as AutoFilterListItem;
                Global.app.SwitchToAutoFilter();
                return;
            }
        }

        /// <summary>
        /// The owner calls this directly to release both controls.
        /// </summary>
        public void Dispose()
        {
            mVisible = false;
            if (mButton != null)
            {
                mButton.Dispose();
                mButton = null;
            }
            if (mListBox != null)
            {
                mListBox.Dispose();
                mListBox = null;
            }
        }
    }
}
