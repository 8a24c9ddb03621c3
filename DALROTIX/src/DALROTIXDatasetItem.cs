/*
 * Loads item data for reports into a dataset, either for every item or for a fixed set of search
 * items, merging each item's data lists under the shared query filters. LoadData fills allData,
 * which holds the sorted name-to-item list, the typed dataset and the name list; SortList loads on
 * first use when not yet initialized. Inventory valuation settings are static, so enabling them on
 * one instance affects every item dataset. RefreshValuation rebuilds the dataset rows from the
 * sorted list and overwrites quantity and average cost with valuation figures matched by full
 * name.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DALROTIX.Quick;

#endregion

namespace DALROTIX
{
    /// <summary>
    ///     Dataset for reports related to Item.
    /// </summary>
    public class DALROTIXDatasetItem : DALROTIXDataset
    {
        /// <summary>
        ///     List of items for this dataset. Empty for all item.  Used to allow cross filter.
        /// </summary>
        protected List<Item> SearchItems;

        /// <summary>
        /// True loads every item; false loads only SearchItems. Set only by the constructors.
        /// </summary>
        protected bool allType;
        /// <summary>
        /// Static, so the flag and the date below are shared by all instances.
        /// </summary>
        private static bool _useInventoryValuation = false;
        private static DateTime _inventoryValuationDateFilter;
        /// <summary>
        /// Null until LoadData succeeds; NameListByItemType and RefreshValuation read it directly
        /// without triggering a load.
        /// </summary>
        private ItemDataList allData;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DALROTIXDatasetItem" /> class.
        ///     Search only specified names based on item type.
        /// </summary>
        /// <param name="inForm">Form form</param>
        /// <param name="inItems">allowed names</param>
        public DALROTIXDatasetItem(BaseIIForm inForm, params Item[] inItems)
            : base(inForm)
        {
            // A null array is logged and then treated as an empty list rather than thrown.
            if (inItems == null)
            {
                DALROTIXInfo.CurrentLogger.logError("Null inItems parameter");
            }
            SearchItems = new List<Item>();
            if (inItems != null)
            {
                for (var i = 0; i < inItems.Length; i++)
                {
                    SearchItems.Add(inItems[i]);
                }
            }
            allType = false;
            ClearFilter();
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="DALROTIXDatasetItem" /> class.
        ///     Search all item names.
        /// </summary>
        /// <param name="inForm">Form form</param>
        public DALROTIXDatasetItem(BaseIIForm inForm)
            : base(inForm)
        {
            // SearchItems is never created on this path; LoadData ignores it when allType is true.
            allType = true;
            ClearFilter();
        }

        /// <summary>
        /// Adds a filter to the item query of the next load; null is ignored.
        /// </summary>
        public void AddFilter(Filter inFilter)
        {
            if (inFilter != null)
                this.qryFilter.Add(inFilter);
        }

        public static bool UseInventoryValuation
        {
            get { return _useInventoryValuation; }
        }

        public static DateTime InventoryValuationDateFilter
        {
            get { return _inventoryValuationDateFilter; }
        }

        /// <summary>
        /// The valuation date, read through a data set: the same for every item data set.
        /// </summary>
        public DateTime DateFilter
        {
            get { return _inventoryValuationDateFilter; }
        }

        /// <summary>
        /// Keyed by item full name and replaced whenever GetInventoryValuation runs with valuation
        /// enabled.
        /// </summary>
        public static SortedList<string, ItemReportInfoValuation> Valuation { get; set; }

        public static DALROTIXDatasetItem MasterDataSet { get; set; }

        /// <summary>
        ///     Form wait message to identify dataset loading.
        /// </summary>
        protected override string LoadMsg
        {
            get { return "Loading item data"; }
        }

        /// <summary>
        ///     Gets sorted list of data sources.
        /// </summary>
        /// <returns>SortedList</returns>
        public SortedList<string, Item> SortList
        {
            get
            {
                // Lazy load: the first access, or the first after init is cleared, queries the
                // data.
                if (!init)
                {
                    Refresh();
                }
                return allData.SortList;
            }
        }

        public DALROTIXQuickItem Data
        {
            get
            {
                DataSet dataSet = InternalData;
                // The cast only holds if InternalData was built as a DALROTIXQuickItem.
                return dataSet == null ? null : (DALROTIXQuickItem) dataSet;
            }
        }

        ///<summary>
        ///     Query database and initialize name list and dataset.
        ///</summary>
        protected override void LoadData()
        {
            _nameList = null;
            try
            {
                // Refreshes the static Valuation list when valuation is enabled, before the item
                // lists are loaded.
                GetInventoryValuation();
                if (allType)
                {
                    // All objects
                    var item = new Item(Session.ActiveSession);
                    allData = null;
                    // AllDataLists receives the previous result and returns the combined one; null
                    // starts a new one.
                    allData = item.AllDataLists(allData, true, true, qryFilter.ToArray());
                }
                else
                {
                    // Filtered Objects
                    allData = null;
                    foreach (Item item in SearchItems)
                    {
                        // The results chain through allData: with search items A and B, the result
                        // is B.AllDataLists(A.AllDataLists(null, ...), ...).
                        allData = item.AllDataLists(allData, true, true, qryFilter.ToArray());
                    }
                }
                // Set dataset and names
                data = allData.Data;
                _nameList = allData.Names;
            }
            catch (System.Exception exc)
            {
                // The error dialog is shown before logging; _nameList stays null because it was
                // cleared at the start.
                using (var dlg = new DALROTIXError(exc))
                {
                    dlg.ShowDialog();
                }
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
        }

        /// <summary>
        /// Returns the keys of items whose ObjectType matches, in sorted key order because they
        /// pass through a SortedList.
        /// </summary>
        public string[] NameListByItemType(enObjectType selectedType)
        {
            var localList = new SortedList<string, Item>();
            foreach (KeyValuePair<string, Item> assItem in allData.SortList)
            {
                if (assItem.Value.ObjectType() == selectedType)
                {
                    localList.Add(assItem.Key, assItem.Value);
                }
            }
            IList<string> localNames = localList.Keys;
            var nameArray = new string[localNames.Count];
            localNames.CopyTo(nameArray, 0);
            return nameArray;
        }

        /// <summary>
        ///     Find data source by name.
        /// </summary>
        /// <param name="findName">full name</param>
        /// <param name="foundItem">found source</param>
        /// <returns>Item is found</returns>
        public bool Find(string findName, out Item foundItem)
        {
            bool flgReturn;
            try
            {
                // Going through SortList may load the data first.
                flgReturn = SortList.TryGetValue(findName, out foundItem);
                // On a miss the caller gets false and a new empty Item, never null; a key stored
                // with a null value yields true with an empty Item.
                if (!flgReturn || foundItem == null)
                {
                    foundItem = new Item(Session.ActiveSession);
                }
            }
            catch (System.Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
                flgReturn = false;
                foundItem = new Item(Session.ActiveSession);
            }
            return flgReturn;
        }

        /// <summary>
        ///     Find Assembly by name.
        /// </summary>
        /// <param name="findName">full name</param>
        /// <param name="foundAssembly">found assembly</param>
        /// <returns>Item is found</returns>
        public bool Find(string findName, out DALROTIX.Quick.Assembly foundAssembly)
        {
            bool flgReturn;
            try
            {
                Item foundItem;
                flgReturn = SortList.TryGetValue(findName, out foundItem);
                if (flgReturn && foundItem != null)
                {
                    // An entry that is not an Assembly gives null here while still returning true.
                    foundAssembly = foundItem as DALROTIX.Quick.Assembly;
                }
                else
                {
                    foundAssembly = new DALROTIX.Quick.Assembly(Session.ActiveSession);
                    flgReturn = false;
                }
            }
            catch (System.Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
                flgReturn = false;
                foundAssembly = new DALROTIX.Quick.Assembly(Session.ActiveSession);
            }
            return flgReturn;
        }

        public void RefreshValuation()
        {
            try
            {
                // Row numbers start at 1 and rise by one for each item in SortList order.
                int iCounter = 1;
                // The wait message appears only when valuation is enabled and a message form
                // exists; the same condition closes it at the end.
                if (GetInventoryValuation() && msgFormII != null)
                {
                    msgFormII.StatusMainWait(LoadMsg);
                }
                // clean
                allData.Data = new DALROTIXQuickItem();
                foreach (KeyValuePair<string, Item> assItem in allData.SortList)
                {
                    Item localItem = assItem.Value;
                    ItemReportInfoValuation valuation;
                    // Items missing from Valuation keep their current quantity and cost. Matched
                    // values are written into the Item objects themselves, so they persist in
                    // SortList.
                    if (_useInventoryValuation && Valuation.TryGetValue(localItem.FullName, out valuation))
                    {
                        localItem.QuantityOnHand = valuation.QuantityOnHand;
                        localItem.AverageCost = valuation.AverageCost;
                    }
                    DALROTIXQuickItem.ItemDataRow row = localItem.ItemRow(allData.Data, iCounter++);
                    allData.Data.ItemData.Rows.Add(row);
                }
            }
            catch (System.Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
            // Runs even if rebuilding the rows threw.
            RefreshAlt();
            if (_useInventoryValuation && msgFormII != null)
            {
                msgFormII.StatusMainClose();
            }
        }

        public void RefreshValuation(DateTime setDate)
        {
            // Sets the shared date for every item dataset before reloading the valuation.
            _inventoryValuationDateFilter = setDate;
            RefreshValuation();
        }

        public void InventoryValuationEnable(DateTime setDate)
        {
            _useInventoryValuation = true;
            _inventoryValuationDateFilter = setDate;
            // Clearing init makes the next SortList access reload, which then fetches valuation
            // data.
            init = false;
            // Empty until GetInventoryValuation fills it.
            Valuation = new SortedList<string, ItemReportInfoValuation>();
        }

        public void InventoryValuationDisable()
        {
            // Turns valuation off and clears init, so the next SortList access reloads without it.
            _useInventoryValuation = init = false;
        }

        private bool GetInventoryValuation()
        {
            if (_useInventoryValuation)
            {
                // The report is queried only when valuation is enabled; the returned flag tells
                // callers whether it ran.
                var items = new QBReportInventoryValuation(Session.ActiveSession);
                items.SetValuationDate(InventoryValuationDateFilter);
                Valuation = items.GetData();
            }
            return _useInventoryValuation;
        }
    }
}
