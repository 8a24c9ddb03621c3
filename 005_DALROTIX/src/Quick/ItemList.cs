/*
 * Holds the results of item queries. ItemList is a plain container whose three members start as
 * null. ItemDataList pairs a dataset with a name-sorted map of items.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;

namespace DALROTIX.Quick
{
    public class ItemList
    {

        private Item[] list;
        private DALROTIXQuickItem data;
        private string[] names;

        public ItemList()
        {
            list = null;
            names = null;
            data = null;
        }


        public Item[] List
        {
            get { return list; }
            set { list = value; }
        }

        public DALROTIXQuickItem Data
        {
            get { return data; }
            set { data = value; }
        }

        public string[] Names
        {
            get { return names; }
            set { names = value; }
        }
    }

    /// <summary>
    /// Summary description for DataList.
    /// </summary>
    public class ItemDataList
    {
        DALROTIXQuickItem data;
        SortedList<string, Item> _sortList;

        public ItemDataList()
        {
            // Both members start non-null, so a new ItemDataList is ready for callers to fill.
            data = new DALROTIXQuickItem();
            _sortList = new SortedList<string, Item>();
        }

        public DALROTIXQuickItem Data
        {
            get { return data; }
            set { data = value; }
        }

        public string[] Names
        {
            get
            {
                // Returns a fresh array copied from the sorted keys, in the list's sort order, so
                // changing the array does not change the list. An empty list yields an empty
                // array.
                IList<string> keys = _sortList.Keys;
                string[] stringValues = new string[keys.Count];
                keys.CopyTo(stringValues, 0);
                return (stringValues);
            }
        }

        public SortedList<string, Item> SortList
        {
            get { return _sortList; }
            set { _sortList = value; }
        }
    }
}
