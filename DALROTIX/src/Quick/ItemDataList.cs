/*
 * Holds a data set alongside a key-sorted lookup of Item objects. Names exposes that lookup's keys
 * as a plain string array in ascending key order.
 */
using System;
using System.Collections.Generic;

namespace DALROTIX.Quick
{
    public class ItemDataList
    {
        public ItemDataList()
        {
            Data = new DALROTIXQuickItem();
            SortList = new SortedList<string, Item>();
        }

        public DALROTIXQuickItem Data
        {
            get;
            set;
        }

        public SortedList<string, Item> SortList
        {
            get;
            set;
        }

        public string[] Names
        {
            get
            {
                // Keys are already in the SortedList's comparer order, and copying them into a new
                // array means later changes to SortList don't alter an array already returned.
                IList<string> nameColl = SortList.Keys;
                string[] nameAry = new string[nameColl.Count];
                nameColl.CopyTo(nameAry, 0);
                return nameAry;
            }
        }
    }
}
