/*
 * Loads item data for a dialog, either every item in the session or a fixed set of items, with any
 * filters added beforehand applied to each query. LoadData builds an ItemDataList and hands its
 * Data and Names to the base class's data and list fields. SortList and Data read those results
 * back afterwards. Filters only take effect if they are added before LoadData runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Summary description for DialogItem
    /// </summary>
    public class DALROTIXDatasetItem : DALROTIXDataset
    {
        Item[] SearchItems;
        bool allType;
        ItemDataList allData;
        List<Filter> qryFilter;

        /// <summary>
        /// Selective mode, where only the given items are queried. A null array is logged but still
        /// stored.
        /// </summary>
        public DALROTIXDatasetItem(CCRQParmCommon inParm, BaseForm inForm, params DALROTIX.Quick.Item[] inItems)
            : base(inParm, inForm)
        {
            if (inItems == null)
                DALROTIXInfo.CurrentLogger.logError("Null inItems parameter");
            this.SearchItems = inItems;
            this.allType = false;
            this.qryFilter = new List<Filter>();
        }
        /// <summary>
        /// All-items mode, where LoadData queries through a fresh Item instead of a fixed set.
        /// </summary>
        public DALROTIXDatasetItem(CCRQParmCommon inParm, BaseForm inForm)
            : base(inParm, inForm)
        {
            this.allType = true;
            this.qryFilter = new List<Filter>();
        }

        protected override string LoadMsg
        {
            get { return ("Loading item data"); }
        }

        public SortedList<string, Item> SortList
        {
            get
            {
                // Stays null until a load succeeds, so callers must handle null.
                if (this.allData == null)
                    return (null);
                return(this.allData.SortList);
            }
        }
        /// <summary>
        /// Null filters are ignored. The same filter list is passed to every query in LoadData.
        /// </summary>
        public void AddFilter(Filter inFilter)
        {
            if (inFilter != null)
                this.qryFilter.Add(inFilter);
        }

        public DALROTIXQuickItem Data
        {
            get
            {
                DataSet ds = this.InternalData;
                if (ds == null)
                    return (null);
                else
                    return((DALROTIX.DALROTIXQuickItem)ds);
            }
        }

        protected override void LoadData()
        {
            // Clearing list first means a failed load leaves no stale names behind.
            list = null;

            try
            {
                allData = null;

                // Need to rebuild for each item because the items
                // load data and merge into the dataset
                if (this.allType)
                {
                    DALROTIX.Quick.Item item = new DALROTIX.Quick.Item(this.workParm.CurrentSession);
                    allData = item.AllDataLists(allData, true, true, this.qryFilter.ToArray());
                }
                else
                {
                    // The ItemDataList returned by each call is passed into the next, so all items
                    // end up in one result.
                    for (int i = 0; i < SearchItems.Length; i++)
                        allData = SearchItems[i].AllDataLists(allData, true, true, this.qryFilter.ToArray());
                }

                data = allData.Data;
                list = allData.Names;
            }
            catch (Exception e)
            {
                // The error is shown in a modal dialog before it is logged and is not rethrown, so
                // after a failure the caller finds list null.
                using (DALROTIXError formError = new DALROTIXError(e))
                {
                    formError.ShowDialog();
                }
                DALROTIXInfo.CurrentLogger.logError(e.Message);
            }

        }

    }
}
