using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Base of every item class, and itself the generic item: a query of Item (ItemQueryRq) returns
    /// items of every kind. It reads the fields the item kinds share from any Item*Ret, builds the
    /// item lists and table rows, and adds or modifies an item through ItemAddUpdate, where each
    /// kind adds its own fields (ItemAddUpdateRest) and reads its own (TransferRest).
    /// </summary>
    public class Item : BaseFileObject
    {
        public const double qbVersion2 = 2.0;
        public const double qbVersion3 = 3.0;
        public const double qbVersion7 = 7.0;

        private static int serialCounter = 0;
        protected static List<ParmletQValue> CustomFieldDefinitions;

        protected enObjectType itemType = enObjectType.Item;
        protected enOrderRate rateType = enOrderRate.Rate;
        protected FullNameListID fldParent;
        protected FullNameListID fldUnitOfMeasureRef;
        protected FullNameListID fldSalesTaxCode;
        protected FullNameListID fldIncomeAccount;
        protected FullNameListID fldCOGSAccount;
        protected FullNameListID fldExpenseAccount;
        protected FullNameListID fldAssetAccount;
        protected FullNameListID fldPreferredVendorRef;
        protected string fldName;
        protected string fldDescription;
        protected string fldPurchaseDescription;
        protected string fldManufacturerPartNumber;
        protected double fldSalesPrice;
        protected double fldSalesPricePercent;
        protected double fldPurchaseCost;
        protected double fldReorderBuildPoint;
        protected bool hasReorderBuildPoint;
        protected bool fldSalesAndPurchase;

        public Item(Session inSession)
            : base("", inSession)
        {
            Clear();
        }

        private Item(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            TransferIn(inData);
        }

        public override string ClassName()
        {
            return "Item";
        }

        #region Properties
        public enObjectType ItemType { get { return itemType; } set { itemType = value; } }
        public enOrderRate RateType { get { return rateType; } set { rateType = value; } }
        public int Serial { get; set; }
        public string Name { get { return fldName; } set { fldName = value; } }
        public string ParentName { get { return fldParent.FullName; } set { fldParent = new FullNameListID(value); } }
        public string Description { get { return fldDescription; } set { fldDescription = value; } }
        public string PurchaseDescription { get { return fldPurchaseDescription; } set { fldPurchaseDescription = value; } }
        public string ManufacturersPartNumber { get { return fldManufacturerPartNumber; } set { fldManufacturerPartNumber = value; } }
        public double SalesPrice { get { return fldSalesPrice; } set { fldSalesPrice = value; } }
        public double PurchaseCost { get { return fldPurchaseCost; } set { fldPurchaseCost = value; } }
        public double AverageCost { get; set; }
        public double QuantityOnHand { get; set; }
        public double QuantityOnOrder { get; set; }
        public double QuantityOnSaleOrder { get; set; }
        /// <summary>The share of a component that survives the build; 1 when no yield is read.</summary>
        public double Yield { get; set; }
        public string UnitOfMeasure { get { return fldUnitOfMeasureRef.FullName; } set { fldUnitOfMeasureRef = new FullNameListID(value); } }
        public string SalesTaxCodeName { get { return fldSalesTaxCode.FullName; } set { fldSalesTaxCode = new FullNameListID(value); } }
        public string IncomeAccountName { get { return fldIncomeAccount.FullName; } set { fldIncomeAccount = new FullNameListID(value); } }
        public string COGSAccountName { get { return fldCOGSAccount.FullName; } set { fldCOGSAccount = new FullNameListID(value); } }
        public string AssetAccountName { get { return fldAssetAccount.FullName; } set { fldAssetAccount = new FullNameListID(value); } }
        public FullNameListID AssetAccount { get { return fldAssetAccount; } set { fldAssetAccount = value ?? new FullNameListID(); } }
        public string PreferredVendorName { get { return fldPreferredVendorRef.FullName; } set { fldPreferredVendorRef = new FullNameListID(value); } }
        public double ReorderBuildPoint
        {
            get { return fldReorderBuildPoint; }
            set
            {
                fldReorderBuildPoint = value;
                hasReorderBuildPoint = true;
            }
        }
        public bool HasReorderBuildPoint { get { return hasReorderBuildPoint; } }
        /// <summary>The item is both sold and purchased (a SalesAndPurchase block).</summary>
        public bool ItemUsedOrPurchased { get { return fldSalesAndPurchase; } set { fldSalesAndPurchase = value; } }
        #endregion

        #region BaseFileObject
        protected override string QueryRequest()
        {
            return "ItemQueryRq";
        }

        protected override string QueryResponse()
        {
            return "ItemQueryRs";
        }

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(qbVersion2, inFilter);
        }

        public override enObjectType ObjectType()
        {
            return ItemType;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(qbVersion2);
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        protected override void Clear()
        {
            base.Clear();
            SetID("");
            SetName("");
            itemType = enObjectType.Item;
            rateType = enOrderRate.Rate;
            fldParent = new FullNameListID();
            fldUnitOfMeasureRef = new FullNameListID();
            fldSalesTaxCode = new FullNameListID();
            fldIncomeAccount = new FullNameListID();
            fldCOGSAccount = new FullNameListID();
            fldExpenseAccount = new FullNameListID();
            fldAssetAccount = new FullNameListID();
            fldPreferredVendorRef = new FullNameListID();
            fldName = "";
            fldDescription = "";
            fldPurchaseDescription = "";
            fldManufacturerPartNumber = "";
            fldSalesPrice = 0.0;
            fldSalesPricePercent = 0.0;
            fldPurchaseCost = 0.0;
            fldReorderBuildPoint = 0.0;
            hasReorderBuildPoint = false;
            fldSalesAndPurchase = false;
            AverageCost = 0.0;
            QuantityOnHand = 0.0;
            QuantityOnOrder = 0.0;
            QuantityOnSaleOrder = 0.0;
            Yield = 1.0;
            originalData = null;
            Initialized = false;
        }

        /// <summary>
        /// Reads an Item*Ret: the kind from its name, the shared fields, the custom fields
        /// (DataExtRet); every child also goes to TransferRest for the kind's own fields.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            Clear();
            if (inData == null)
            {
                return;
            }
            originalData = inData;
            ItemType = TypeOfRet(inData.Name);
            foreach (XmlNode node in inData.ChildNodes)
            {
                switch (node.Name)
                {
                    case "ListID": SetID(node.InnerText); break;
                    case "FullName": SetName(node.InnerText); break;
                    case "Name": fldName = node.InnerText; break;
                    case "TimeCreated": TimeCreated = xmlToDateTime(node.InnerText); break;
                    case "TimeModified": TimeModified = xmlToDateTime(node.InnerText); break;
                    case "EditSequence": EditSequence = node.InnerText; break;
                    case "IsActive": IsActive = xmlToBool(node.InnerText); break;
                    case "ParentRef": fldParent = new FullNameListID(node); break;
                    case "UnitOfMeasureSetRef": fldUnitOfMeasureRef = new FullNameListID(node); break;
                    case "SalesTaxCodeRef": fldSalesTaxCode = new FullNameListID(node); break;
                    case "ManufacturerPartNumber": fldManufacturerPartNumber = node.InnerText; break;
                    case "SalesDesc": fldDescription = node.InnerText; break;
                    case "SalesPrice": fldSalesPrice = xmlToDouble(node.InnerText); break;
                    case "IncomeAccountRef": fldIncomeAccount = new FullNameListID(node); break;
                    case "PurchaseDesc": fldPurchaseDescription = node.InnerText; break;
                    case "PurchaseCost": fldPurchaseCost = xmlToDouble(node.InnerText); break;
                    case "COGSAccountRef": fldCOGSAccount = new FullNameListID(node); break;
                    case "ExpenseAccountRef": fldExpenseAccount = new FullNameListID(node); break;
                    case "PrefVendorRef": fldPreferredVendorRef = new FullNameListID(node); break;
                    case "AssetAccountRef": fldAssetAccount = new FullNameListID(node); break;
                    case "ReorderPoint":
                    case "BuildPoint":
                        ReorderBuildPoint = xmlToDouble(node.InnerText);
                        break;
                    case "QuantityOnHand": QuantityOnHand = xmlToDouble(node.InnerText); break;
                    case "AverageCost": AverageCost = xmlToDouble(node.InnerText); break;
                    case "QuantityOnOrder": QuantityOnOrder = xmlToDouble(node.InnerText); break;
                    case "QuantityOnSalesOrder": QuantityOnSaleOrder = xmlToDouble(node.InnerText); break;
                    case "SalesOrPurchase":
                    case "SalesAndPurchase":
                        TransferSalesPurchase(node);
                        break;
                    case "DataExtRet":
                        dataExtensions.Add(new DataExtList(node, ObjectType(), ID));
                        break;
                }
                TransferRest(node);
            }
            Initialized = true;
        }

        /// <summary>
        /// The sales and purchase block of non-inventory, service and other charge items.
        /// </summary>
        private void TransferSalesPurchase(XmlNode inBlock)
        {
            fldSalesAndPurchase = inBlock.Name.Equals("SalesAndPurchase");
            foreach (XmlNode node in inBlock.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Desc":
                    case "SalesDesc":
                        fldDescription = node.InnerText;
                        break;
                    case "Price":
                    case "SalesPrice":
                        fldSalesPrice = xmlToDouble(node.InnerText);
                        rateType = enOrderRate.Rate;
                        break;
                    case "PricePercent":
                        fldSalesPricePercent = xmlToDouble(node.InnerText);
                        rateType = enOrderRate.RatePercent;
                        break;
                    case "AccountRef":
                    case "IncomeAccountRef":
                        fldIncomeAccount = new FullNameListID(node);
                        break;
                    case "PurchaseDesc": fldPurchaseDescription = node.InnerText; break;
                    case "PurchaseCost": fldPurchaseCost = xmlToDouble(node.InnerText); break;
                    case "ExpenseAccountRef": fldExpenseAccount = new FullNameListID(node); break;
                    case "PrefVendorRef": fldPreferredVendorRef = new FullNameListID(node); break;
                }
            }
        }

        /// <summary>
        /// The item kind of an Item*Ret (or Item*Add/Mod) element name.
        /// </summary>
        public static enObjectType TypeOfRet(string inName)
        {
            if (inName.StartsWith("ItemInventoryAssembly")) return enObjectType.Assembly;
            if (inName.StartsWith("ItemInventory")) return enObjectType.Inventory;
            if (inName.StartsWith("ItemNonInventory")) return enObjectType.NonInventory;
            if (inName.StartsWith("ItemService")) return enObjectType.Service;
            if (inName.StartsWith("ItemOtherCharge")) return enObjectType.OtherCharge;
            if (inName.StartsWith("ItemFixedAsset")) return enObjectType.FixedAsset;
            if (inName.StartsWith("ItemSubtotal")) return enObjectType.Subtotal;
            if (inName.StartsWith("ItemDiscount")) return enObjectType.Discount;
            if (inName.StartsWith("ItemPayment")) return enObjectType.Payment;
            if (inName.StartsWith("ItemSalesTaxGroup")) return enObjectType.SalesTaxGroup;
            if (inName.StartsWith("ItemSalesTax")) return enObjectType.SalesTax;
            if (inName.StartsWith("ItemGroup")) return enObjectType.Group;
            return enObjectType.Item;
        }
        #endregion

        #region Overridden by the item kinds
        /// <summary>
        /// An item of the kind of this object read from a query answer; the generic item gives a
        /// generic Item.
        /// </summary>
        protected virtual Item GetItem(XmlNode inData, Session localSession)
        {
            return new Item(inData, localSession);
        }

        /// <summary>
        /// Adds or modifies the item; the generic item has no request of its own.
        /// </summary>
        protected virtual bool AddOrUpdate(bool addIt, out string message)
        {
            message = "An item of no particular kind cannot be added or modified";
            return false;
        }

        /// <summary>
        /// Appends the kind's own fields to an add or modify request.
        /// </summary>
        protected virtual void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
        }

        /// <summary>
        /// Reads one child of the Ret element that is the kind's own.
        /// </summary>
        protected virtual void TransferRest(XmlNode xnodeRet)
        {
        }

        /// <summary>
        /// Forgets the ListID and EditSequence, so the next Add makes a new item.
        /// </summary>
        public virtual void ClearID()
        {
            SetID("");
            EditSequence = "";
        }

        /// <summary>
        /// A new row of the item table (not yet added) with this item's fields; loop is its
        /// number in the list.
        /// </summary>
        public virtual DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
        {
            DALROTIXQuickItem.ItemDataRow row = dsItem.ItemData.NewItemDataRow();
            row.FullName = FullName;
            row.ListID = ID;
            row.Name = Name;
            row.Type = ItemType.ToString();
            row.IsActive = IsActive;
            row.TimeCreated = TimeCreated;
            row.TimeModified = TimeModified;
            row.Parent = ParentName;
            row.ManPartNumber = ManufacturersPartNumber;
            row.SalesDescription = Description;
            row.PurchaseDescription = PurchaseDescription;
            row.SalesPrice = SalesPrice;
            row.ItemCost = PurchaseCost;
            row.AverageCost = AverageCost;
            row.PreferredVendor = PreferredVendorName;
            row.QuantityOnHand = QuantityOnHand;
            row.QuantityOnOrder = QuantityOnOrder;
            row.QuantityOnSalesOrder = QuantityOnSaleOrder;
            row.ReorderBuildPoint = ReorderBuildPoint;
            row.UnitOfMeasure = UnitOfMeasure;
            row.SalesTaxCode = SalesTaxCodeName;
            row.RateType = RateType.ToString();
            row.IncomeAccount = IncomeAccountName;
            row.COGSAccount = COGSAccountName;
            row.AssetAccount = AssetAccountName;
            UpdateDataRowCustomFields(row, CustomFieldDefinitions, enQParmUserType.Item);
            return row;
        }

        /// <summary>
        /// The names of the items the filters select (FullName of each).
        /// </summary>
        public virtual string[] NameList(params Filter[] inFilter)
        {
            return NameListQuery("FullName", null, inFilter);
        }
        #endregion

        #region Lists
        /// <summary>
        /// Finds the item by its full name.
        /// </summary>
        public bool Find(string inFullName)
        {
            return Find(new Filter(enFilterType.FullName, inFullName));
        }

        /// <summary>
        /// The items the filters select, each made by GetItem, keyed by full name; a second item
        /// with a name already in the list is logged and left out.
        /// </summary>
        public SortedList<string, Item> SortList(params Filter[] qryFilter)
        {
            SortedList<string, Item> retList = new SortedList<string, Item>();
            try
            {
                XmlNodeList list = Query(qryFilter);
                if (list != null)
                {
                    foreach (XmlNode node in list)
                    {
                        try
                        {
                            Item item = GetItem(node, localSession);
                            retList.Add(item.FullName, item);
                        }
                        catch (Exception ex)
                        {
                            DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DALROTIXException(this, 0, string.Format("Cannot create a sorted list of items: {0}", ex.Message), ex);
            }
            return retList;
        }

        /// <summary>
        /// Adds the items the filters select to the list (a new list when it is null): to its
        /// sorted list, and with addRows also as rows of its item table. With replace an item
        /// already in the list takes the new one's place; otherwise the first one stays.
        /// </summary>
        public ItemDataList AllDataLists(ItemDataList inList, bool addRows, bool replace, params Filter[] qryFilter)
        {
            ItemDataList retList = inList ?? new ItemDataList();
            foreach (KeyValuePair<string, Item> pair in SortList(qryFilter))
            {
                if (retList.SortList.ContainsKey(pair.Key))
                {
                    if (!replace)
                    {
                        continue;
                    }
                    retList.SortList.Remove(pair.Key);
                    foreach (DALROTIXQuickItem.ItemDataRow old in retList.Data.ItemData.Select(string.Format("FullName = '{0}'", DALROTIXConvert.SearchString(pair.Key))))
                    {
                        retList.Data.ItemData.Rows.Remove(old);
                    }
                }
                retList.SortList.Add(pair.Key, pair.Value);
                if (addRows)
                {
                    retList.Data.ItemData.Rows.Add(pair.Value.ItemRow(retList.Data, retList.Data.ItemData.Rows.Count + 1));
                }
            }
            return retList;
        }

        /// <summary>
        /// The item table of the items the filters select.
        /// </summary>
        public DALROTIXQuickItem DataList(params Filter[] qryFilter)
        {
            return AllDataLists(null, true, true, qryFilter).Data;
        }

        /// <summary>
        /// The items the filters select, each kept only as the XML of its Ret element, keyed by
        /// full name: a smaller list than SortList. SortedListItemSummaryFind makes the item again.
        /// </summary>
        public SortedList<string, string> SortedListItemSummary(params Filter[] qryFilter)
        {
            SortedList<string, string> retList = new SortedList<string, string>();
            XmlNodeList list = Query(qryFilter);
            if (list != null)
            {
                foreach (XmlNode node in list)
                {
                    XmlNode fullName = node["FullName"];
                    if (fullName != null && !retList.ContainsKey(fullName.InnerText))
                    {
                        retList.Add(fullName.InnerText, node.OuterXml);
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// The item with this name in a SortedListItemSummary list, or null.
        /// </summary>
        public static Item SortedListItemSummaryFind(SortedList<string, string> inList, string inFullName, Session inSession)
        {
            string retXml;
            if (inFullName == null || inList == null || !inList.TryGetValue(inFullName, out retXml))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(retXml);
            return new Item(doc.DocumentElement, inSession);
        }

        /// <summary>
        /// The item with this name in the list, or null.
        /// </summary>
        public static Item ListFind(string inFullName, SortedList<string, Item> inList)
        {
            Item found;
            if (inFullName == null || inList == null || !inList.TryGetValue(inFullName, out found))
            {
                return null;
            }
            return found;
        }
        #endregion

        #region Add and update
        /// <summary>
        /// Adds this item as a new item of its kind.
        /// </summary>
        public bool Add(out string message)
        {
            return AddOrUpdate(true, out message);
        }

        /// <summary>
        /// Adds this item under the given full name.
        /// </summary>
        public bool Add(string inFullName, out string message)
        {
            SetName(inFullName);
            return AddOrUpdate(true, out message);
        }

        /// <summary>
        /// Modifies the item in the company (it must have been read, for its ListID and
        /// EditSequence).
        /// </summary>
        public bool Update(out string message)
        {
            return AddOrUpdate(false, out message);
        }

        /// <summary>
        /// Sends the add or modify request: the name (and on modify the ListID and EditSequence),
        /// IsActive and the kind's fields from ItemAddUpdateRest; the answer's Ret is read back
        /// into this item.
        /// </summary>
        protected bool ItemAddUpdate(bool addIt, double version, string request, string requestType, string response, string ret, out string message)
        {
            message = "";
            try
            {
                XmlElement xelmRequest;
                XmlDocument xdocRequest = localSession.MakeRequest(request, requestType, out xelmRequest);
                if (!addIt)
                {
                    localSession.AppendRequest(xdocRequest, xelmRequest, "ListID", ID);
                    localSession.AppendRequest(xdocRequest, xelmRequest, "EditSequence", EditSequence);
                }
                string name = DALROTIXConvert.IsBlank(fldName) ? ShortName(FullName) : fldName;
                localSession.AppendRequest(xdocRequest, xelmRequest, "Name", maxString(name, 31));
                Session.AppendRequest(xdocRequest, xelmRequest, "IsActive", IsActive);
                ItemAddUpdateRest(addIt, xdocRequest, xelmRequest);

                XmlDocument xdocResponse;
                XmlNodeList xnlResponse;
                if (!localSession.Response(xdocRequest, response, ClassName(), version, out xdocResponse, out xnlResponse, out message))
                {
                    return false;
                }
                foreach (XmlNode node in xnlResponse)
                {
                    if (node.Name.Equals(ret))
                    {
                        TransferIn(node);
                        break;
                    }
                }
                currentStatus = addIt ? enUpdateStatus.Added : enUpdateStatus.Changed;
                return true;
            }
            catch (DALROTIXException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DALROTIXException(this, 0, string.Format("Cannot save item {0}: {1}", FullName, ex.Message), ex);
            }
        }

        /// <summary>
        /// The last part of a colon-separated full name.
        /// </summary>
        private static string ShortName(string inFullName)
        {
            if (inFullName == null) return "";
            int colon = inFullName.LastIndexOf(':');
            return colon < 0 ? inFullName : inFullName.Substring(colon + 1);
        }
        #endregion

        #region Static
        /// <summary>
        /// Item custom field definitions are kept static so that they are updated everywhere.
        /// </summary>
        public static void SetCustomFieldDefinitions(CCRQParmCommon inParm)
        {
            CustomFieldDefinitions = ParmletQValue.ReportParmList(inParm, enQParmUserType.Item);
        }

        public static void SetCustomFieldDefinitions(List<ParmletQValue> inList)
        {
            CustomFieldDefinitions = inList;
        }

        public static new ParmletQValue[] GetCustomFieldMaps()
        {
            return CustomFieldDefinitions == null ? new ParmletQValue[0] : CustomFieldDefinitions.ToArray();
        }

        /// <summary>
        /// This item's custom fields numbered as the item options (1 for ItemOption001 ...).
        /// </summary>
        public Dictionary<int, string> ItemCustomField()
        {
            Dictionary<int, string> fields = new Dictionary<int, string>();
            if (CustomFieldDefinitions != null)
            {
                foreach (ParmletQValue qParm in CustomFieldDefinitions)
                {
                    if (qParm.OptionType == enQParmUserType.Item && !fields.ContainsKey(qParm.OptionNumber))
                    {
                        fields.Add(qParm.OptionNumber, getField(qParm.mapClassification()));
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// Items of this kind carry a quantity on an order line; the others (subtotal, discount,
        /// payment, sales tax, group, comment) do not.
        /// </summary>
        public static bool QtyUpdate(enObjectType inType)
        {
            switch (inType)
            {
                case enObjectType.Subtotal:
                case enObjectType.Discount:
                case enObjectType.Payment:
                case enObjectType.SalesTax:
                case enObjectType.SalesTaxGroup:
                case enObjectType.Group:
                case enObjectType.Comment:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Restarts the serial numbers serialBump gives.
        /// </summary>
        public static void serialReset()
        {
            serialCounter = 0;
        }

        /// <summary>
        /// Gives this item the next serial number.
        /// </summary>
        public void serialBump()
        {
            Serial = ++serialCounter;
        }
        #endregion
    }
}
