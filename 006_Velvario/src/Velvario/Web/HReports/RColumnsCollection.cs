/*
 * RColumnsCollection wraps the columns of a Table as RColumn objects, one per Column in table
 * order, and only the first is built as fixed. A Height set on the collection is pushed to every
 * held column and to columns added later through Insert. Remove and RemoveAt drop both the list
 * entry and the table's column, while Move reorders only the list. Refresh rebuilds the list from
 * the table, so any order made by Move is lost. Dispose disposes every held column.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using Velvario.PrintEngine;
using Velvario.ZENBETRO.Mpp;

namespace Velvario.Web.HReports
{
    // RColumnsCollection
    public class RColumnsCollection : System.Collections.CollectionBase, IDisposable
    {
        public RGridControl ParentGrid;
        private Table mTable;

        private int mHeight;

        public int Height
        {
            set
            {
                mHeight = value;
                foreach (RColumn c in List)
                {
                    c.Height = mHeight;
                }
            }
            get
            {
                return mHeight;
            }
        }
        public void SelectAll()
        {
            foreach (RColumn c in List)
                c.Selected = true;
        }

        public RColumn this[int index]
        {
            get
            {
                return (RColumn)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public RColumnsCollection(RGridControl grid)
        {
            ParentGrid = grid;
        }

        public RColumnsCollection(RGridControl grid, Table _Table, int _Height)
        {
            ParentGrid = grid;
            bool fixedP = true;
            // fixedP is true only on the first pass, so only the RColumn for the table's first
            // column is created as fixed.
            foreach (Column col in _Table.Columns)
            {
                List.Add(new RColumn(ParentGrid, col, fixedP));
                fixedP = false;
            }
            mTable = _Table;
            // Assigned through the property rather than the field, so every column just added gets
            // this height.
            Height = _Height;
        }

        public void Refresh()
        {
            bool fixedP = true;
            List.Clear();
            foreach (Column col in mTable.Columns)
            {
                List.Add(new RColumn(ParentGrid, col, fixedP));
                fixedP = false;
            }
            Height = mHeight;
            // With a table that has no columns, this[0] throws ArgumentOutOfRangeException.
            this[0].Fixed = true;
        }

        public void Move(RColumn mColumn, RColumn afterColumn)
        {
            if (mColumn != afterColumn)
            {
                // Only the list entry is removed, so the table keeps the moved column.
                List.Remove(mColumn);
                // IndexOf is taken after the removal, so mColumn lands just before afterColumn.
                // With A,B,C, Move(C, A) gives C,A,B and Move(A, C) gives B,A,C. If afterColumn is
                // not in the list, IndexOf gives -1 and the insert throws after mColumn has
                // already been removed.
                Insert(IndexOf(afterColumn), mColumn);
            }
        }

        public int IndexOf(RColumn mColumn)
        {
            return List.IndexOf(mColumn);
        }

        public void Insert(int index, RColumn column)
        {
            // Gives the inserted column the collection's height, so it matches the columns already
            // held.
            column.Height = Height;
            List.Insert(index, column);
        }

        public void Remove(RColumn mColumn)
        {
            List.Remove(mColumn);
            mTable.Columns.Remove(mColumn.GetColumnBase());
        }

        public void RemoveAt(int index)
        {
            List.RemoveAt(index);
            // The same index is used for both lists, so it names the same column only while the
            // list keeps the table's order.
            mTable.Columns.RemoveAt(index);
        }

        public ArrayList GetListClone()
        {
            // The copy is shallow: a new list holding the same RColumn objects, so reordering it
            // leaves the collection alone.
            return (ArrayList)this.InnerList.Clone();
        }

        public ArrayList GetList()
        {
            // Returns the live inner list, so adding to it bypasses Insert and the height it sets.
            return this.InnerList;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (this.InnerList != null)
            {
                foreach (RColumn c in InnerList)
                {
                    c.Dispose();
                }
            }
        }

        #endregion
    }
}
