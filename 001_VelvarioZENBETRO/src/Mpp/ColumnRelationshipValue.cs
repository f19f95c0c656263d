/*
 * Holds the data rows that ColumnRelationship reads, together with the list of related column
 * titles built for one row. ColumnRelationList stores each title once, keyed by its bracketed
 * lowercase form, and returns the titles in key order.
 */
using System;
using System.Collections.Generic;

namespace Velvario.ZENBETRO.Mpp{
    public class ColumnRelationListValue
    {
        private string Value;

        public ColumnRelationListValue(string Value)
        {
            this.Value = Value;
        }

        public override string ToString()
        {
            return "[" + Value + "]";
        }
    }

    public class ColumnRelationList : System.Collections.IEnumerable
    {
        private System.Collections.SortedList List = new System.Collections.SortedList();

        public System.Collections.ICollection Values
        {
            get
            {
                return List.Values;
            }
        }

        /// <summary>
        /// Titles that differ only in case count as duplicates, and the first one added is kept; a
        /// null title gives the key "[]".
        /// </summary>
        public void Add(ColumnRelationListValue Item)
        {
            String key = Item.ToString().ToLower();
            if (!List.ContainsKey(key))
            {
                List.Add(key, Item);
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the list, so adding items during the loop does not break the
            // enumeration.
            return new System.Collections.SortedList(List).Values.GetEnumerator();
        }

    }

    public class ColumnRelationshipValue
    {
        public String Name;
        public String Type;
        public String Category;
        public String Relationship;
        public String KeyForLanguage;
        public String ColumnTitle;
        public Int32 FieldType;
        public ColumnRelationList RelationList;
    }
}
