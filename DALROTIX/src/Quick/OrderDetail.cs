/*
 * Holds one detail line of a sales-type transaction and moves it between response XML,
 * request-ready properties and rows of the DALROTIXQuickInvoice dataset. TransferIn clears the
 * object, reads the shared child elements and hands the rest to the TransferInRest hook that
 * subclasses such as EstimateDetail override. It then fills item details from the static dsItem
 * cache or, when no cache is set, from an Item lookup. DetailRow and EmptyDetailRow turn a line
 * into a dataset row, and the row constructor turns a row back into a line. The static dsItem,
 * suppressItem and CustomFieldDefinitions are shared by every line, so they must be set before
 * lines are cleared or parsed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Xml;
using System.Globalization;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;


namespace DALROTIX.Quick
{
    public abstract class OrderDetail : BaseFileObject
    {
        /// <summary>
        /// Shared item cache set through SetItemData. When present, TransferIn looks items up here
        /// by full name instead of through Item.Find, and the one table serves every line of every
        /// order.
        /// </summary>
        private static DALROTIXQuickItem dsItem;
        /// <summary>
        /// When true, TransferIn skips all item lookups. LineItemType, QuantityOnHand and the item
        /// description, price and vendor fields then stay at their parsed or cleared values.
        /// </summary>
        public static bool suppressItem { get; set; }

        /// <summary>
        /// Null until an item is parsed or assigned; while null, the ItemRef getters return empty
        /// strings.
        /// </summary>
        protected FullNameListID fldItemRef;
        protected double fldRate;		
        protected double fldRatePercent;
        protected FullNameListID fldClass;
        protected double fldAmount;
        protected FullNameListID fldSalesTaxCode;
        protected string fldOther1;
        protected string fldOther2;
        protected string fldUnitOfMeasure;
        protected FullNameListID fldUOMSet;
        internal bool fldIsGroup;
        /// <summary>
        /// Records which of fldAmount, fldRate or fldRatePercent is authoritative. The public
        /// setters of those three set it, while TransferIn's direct writes to fldAmount leave it
        /// alone.
        /// </summary>
        protected enOrderRate fldRateType;
        public bool FormatDataSetForPrinting { get; set; }

        public double Quantity { get; set; }
        public double QuantityToPick { get; set; }
        public double QuantityInvoiced { get; set; }
        public double QuantityOnHand { get; set; }
        public double QuantityBackOrder { get; set; }
        public double QuantityOrdered { get; set; }
        public string DetailParameter { get; set; }
        public string PreferredVendor { get; set; }
        public string ManPartNumber { get; set; }
        public string ItemSalesDescription { get; set; }
        public string ItemPurchaseDescription { get; set; }
        public double ItemListPrice { get; set; }
        public double ItemListCost { get; set; }
        public double ItemListAvgCost { get; set; }
        public bool Selected { get; set; }

        public bool PrintItemsInGroup { get; set; }
        public bool IsManuallyClosed { get; set; }
        
        private bool allowAddDataExt;

        /// <summary>
        /// The setter ignores the value when the session fails VersionTest(5.0), so the flag keeps
        /// its previous value, which is false after construction.
        /// </summary>
        public bool AllowAddDataExt
        {
            get { return allowAddDataExt; }
            set 
            {
                if (localSession.VersionTest(5.0))
                    allowAddDataExt = value;           
            }
        }

        public ArrayList GroupLines { get; set; }
        public enObjectType LineItemType { get; set; }

        public DateTime ServiceDate { get; set; }

        public double Freight { get; set; }

        public enOrderRate RateType
        {
            get { return fldRateType; }
        }

        public String Description { get; set; }
        /// <summary>
        /// The setter keeps an existing reference and changes only its ListID, while the
        /// ItemRefName setter replaces the whole reference. Assigning ItemRefName after ItemRefID
        /// therefore drops the ListID, so set the name first.
        /// </summary>
        public string ItemRefID
        {
            get
            {
                if (fldItemRef == null)
                    return "";

                return fldItemRef.ListID;
            }
            set
            {
                if (fldItemRef == null)
                    fldItemRef = new FullNameListID();

                fldItemRef.ListID = value;
            }
        }

        public string ItemRefName
        {
            get
            {
                if (fldItemRef == null)
                    return "";

                return fldItemRef.FullName;
            }
            set { fldItemRef = new FullNameListID(value); }
        }

        public string Class
        {
            get
            {
                if (fldClass == null)
                    return "";

                return fldClass.FullName;
            }
            set { fldClass = new FullNameListID(value); }
        }

        public string OrderID { get; set; }
        public string UOM
        {
            get
            {
                return fldUnitOfMeasure;
            }
            set
            {
                // Values pass through DALROTIXConvert.maxString with a limit of 31. TransferIn
                // writes fldUnitOfMeasure directly and bypasses this.
                fldUnitOfMeasure = DALROTIXConvert.maxString(value, 31);
            }
        }

        public string UOMSet
        {
            get
            {
                if (fldUOMSet == null)
                    return "";

                return fldUOMSet.FullName;
            }
            set { fldUOMSet = new FullNameListID(value); }
        }

        /// <summary>
        /// Setting Amount, Rate or RatePercent also switches RateType to that form without clearing
        /// the other two values. For example, Amount = 50 then Rate = 10 leaves Amount at 50 but
        /// RateType at Rate.
        /// </summary>
        public double Amount
        {
            get { return fldAmount; }
            set
            {
                fldAmount = value;
                fldRateType = enOrderRate.Amount;
            }
        }

        public double Rate
        {
            get { return fldRate; }
            set
            {
                fldRate = value;
                fldRateType = enOrderRate.Rate;
            }
        }

        public double RatePercent
        {
            get { return fldRatePercent; }
            set
            {
                fldRatePercent = value;
                fldRateType = enOrderRate.RatePercent;
            }
        }
        public string SalesTaxCode
        {
            get
            {
                if (fldSalesTaxCode == null)
                    return "";

                return fldSalesTaxCode.FullName;
            }
            set { fldSalesTaxCode = new FullNameListID(value); }
        }
        public bool IsGroup
        {
            get { return fldIsGroup; }
        }

        /// <summary>
        /// True for inventory, non-inventory, assembly, other-charge and service lines and for
        /// groups. Comments, subtotals, sales tax and any other type give false.
        /// </summary>
        public bool IsRealItem
        {
            get
            {
                if (LineItemType == enObjectType.Inventory)
                    return true;
                if (LineItemType == enObjectType.NonInventory)
                    return true;
                if (LineItemType == enObjectType.Assembly)
                    return true;
                if (LineItemType == enObjectType.OtherCharge)
                    return true;
                if (LineItemType == enObjectType.Service)
                    return true;
                if (this.IsGroup)
                    return true;
                else
                    return false;
            }
        }

        public bool recalcAmount { get; set; }

        /// <summary>
        /// Only the exact code "NON" counts as non-taxable, so an unset code, which reads as an
        /// empty string, counts as taxable. The setter replaces the code with a new reference named
        /// "TAX" or "NON".
        /// </summary>
        public bool Taxable
        {
            get { if (this.SalesTaxCode == "NON") return false; else return true; }
            set { if (value) this.SalesTaxCode = "TAX"; else this.SalesTaxCode = "NON"; }
        }

        public string Other1
        {
            get { return fldOther1; }
            // Both Other fields go through maxString with a limit of 29. TransferIn assigns the
            // fields directly, without this limit.
            set { fldOther1 = maxString(value, 29); }
        }
        public string Other2
        {
            get { return fldOther2; }
            set { fldOther2 = maxString(value, 29); }
        }

        FullNameListID _InventorySite;
        /// <summary>
        /// The getter creates an empty reference on first read, so it never returns null.
        /// SiteLocation's null checks therefore always pass, and only its blank-name tests decide.
        /// </summary>
        public FullNameListID InventorySite
        {
            get
            {
                if (this._InventorySite == null)
                    this._InventorySite = new FullNameListID();
                return _InventorySite;
            }
            set { _InventorySite = value; }
        }
        FullNameListID _InventorySiteLocation;
        public FullNameListID InventorySiteLocation
        {
            get
            {
                if (this._InventorySiteLocation == null)
                    this._InventorySiteLocation = new FullNameListID();
                return _InventorySiteLocation;
            }
            set { _InventorySiteLocation = value; }
        }
        /// <summary>
        /// Prefers the site location's name and falls back to the site's name. It returns an empty
        /// string when both are blank.
        /// </summary>
        public string SiteLocation
        {
            get
            {
                if (this.InventorySiteLocation != null && !DALROTIXConvert.IsBlank(this.InventorySiteLocation.FullName))
                {
                    return this.InventorySiteLocation.FullName;
                }
                else if (this.InventorySite != null && !DALROTIXConvert.IsBlank(this.InventorySite.FullName))
                {
                    return this.InventorySite.FullName;
                }
                return "";
            }
        }
        public string SerialNumber { get; set; }
        public string LotNumber { get; set; }
        /// <summary>
        /// Shared by all lines. Clear hands these to each instance through SetCustomFieldMaps only
        /// when the list is non-null, so a line cleared while it is null gets no maps from it.
        /// </summary>
        protected static List<ParmletQValue> CustomFieldDefinitions;
        public static void SetCustomFieldDefinitions(CCRQParmCommon inParm)
        {
            // Keeps only the parameters that ParmletQValue.ReportParmList selects for the Detail
            // user type.
            CustomFieldDefinitions = ParmletQValue.ReportParmList(inParm, enQParmUserType.Detail);
        }
        public static void SetCustomFieldDefinitions(List<ParmletQValue> inList)
        {
            CustomFieldDefinitions = inList;
        }
        public static List<ParmletQValue> GetCustomFieldDefinitions()
        {
            return CustomFieldDefinitions;
        }
        protected override void UpdateCustomFieldDefinitions()
        {

        }

        static OrderDetail()
        {
            suppressItem = false;
        }

        /// <summary>
        /// Clear runs here through virtual dispatch, so a subclass override executes before the
        /// subclass constructor body.
        /// </summary>
        public OrderDetail(Session inSession)
            : base(" ", inSession)
        {
            FormatDataSetForPrinting = false;

            this.recalcAmount = false;
            this.Clear();
        }

        /// <summary>
        /// This constructor does not call Clear, so anything not copied below keeps its type
        /// default, such as a null GroupLines list. Any exception is swallowed, leaving the fields
        /// assigned before the failure in place.
        /// </summary>
        public OrderDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession)
            : base(" ", inSession)
        {
            FormatDataSetForPrinting = false;

            this.recalcAmount = false;
            try
            {
                this.OrderID = workRow.OrderID;
                this.SetID(workRow.TxnID);
                this.ItemRefName = workRow.ItemFullName;
                this.Description = workRow.Description;
                this.Quantity = workRow.Quantity;
                this.UOM = workRow.UnitOfMeasure;
                this.UOMSet = workRow.UOMSet;
                // ratetype decides which stored value is copied and hence what RateType becomes.
                // Rate, PriceLevel and any other value fall to the default branch and set the Rate
                // form.
                switch (ratetype)
                {
                    case enOrderRate.Amount:
                        this.Amount = workRow.Amount;
                        break;
                    case enOrderRate.RatePercent:
                        this.RatePercent = workRow.RatePercent;
                        break;
                    default:
                        this.Rate = workRow.Rate;
                        break;
                }
                this.Class = workRow.Class;
                this.SalesTaxCode = workRow.SalesTaxCode;
                // This runs last, so if parsing the ItemType text throws, every other field is
                // already set.
                this.LineItemType = Enum<enObjectType>.Parse(workRow.ItemType);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets the line to a blank comment line: ID "-1", quantity 1, a zero value of the Amount
        /// rate type, and no item, class or tax code. It also gives a fresh GroupLines list, zeroes
        /// the quantities and item details, and refreshes custom field maps from the static
        /// definitions when they are set.
        /// </summary>
        protected virtual void Clear()
        {
            base.Clear();
            this.SetID("-1");
            this.Description = "";
            this.fldItemRef = null;
            this.fldClass = null;
            this.fldSalesTaxCode = null;
            this.Quantity = 1.0;
            this.fldUnitOfMeasure = "";
            this.fldUOMSet = null;
            this.fldAmount = 0.0;
            this.fldRate = 0.0;
            this.fldRatePercent = 0.0;
            this.fldRateType = enOrderRate.Amount;
            this.fldIsGroup = false;
            this.LineItemType = enObjectType.Comment;
            this.PrintItemsInGroup = false;
            this.OrderID = "";
            // new DateTime(0) equals DateTime.MinValue, so an unset service date reads as
            // DateTime.MinValue.
            this.ServiceDate = new DateTime(0);
            this.fldOther1 = "";
            this.fldOther2 = "";

            this.GroupLines = new ArrayList();

            this.DetailParameter = "";
            this.QuantityToPick = 0.0;
            this.QuantityOnHand = 0.0;
            this.QuantityInvoiced = 0.0;
            this.QuantityBackOrder = 0.0;
            this.QuantityOrdered = 0.0;
            this.Freight = 0.0;

            this.ManPartNumber = "";
            this.PreferredVendor = "";
            this.ItemSalesDescription = "";
            this.ItemPurchaseDescription = "";
            this.ItemListPrice = 0.0;
            this.ItemListAvgCost = 0.0;
            this.ItemListCost = 0.0;

            this.Selected = false;
            if (CustomFieldDefinitions != null)
                this.SetCustomFieldMaps(CustomFieldDefinitions.ToArray());

            IsManuallyClosed = false;
            this.SerialNumber = "";
            this.LotNumber = "";
        }

        /// <summary>
        /// Always starts from Clear, so any element missing from inData keeps its cleared default.
        /// A null or childless node returns early after storing originalData, without setting
        /// OrderID, item details or Initialized. Each child is read in its own try block, so a
        /// malformed value loses only that field and is logged.
        /// </summary>
        protected virtual void TransferIn(XmlNode inData, string parentOrderID)
        {
            this.Clear();
            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;
            this.OrderID = parentOrderID;

            XmlNodeList xNodeList = inData.ChildNodes;
            foreach (XmlNode xnodeRet in xNodeList)
            {
                try
                {
                    if (xnodeRet.Name.Equals("TxnLineID"))
                    {
                        this.SetID(xnodeRet.InnerText);
                    }
                    else if (xnodeRet.Name.Equals("ItemRef"))
                    {
                        fldItemRef = new FullNameListID(xnodeRet);
                    }
                    else if (xnodeRet.Name.Equals("ItemGroupRef"))
                    {
                        fldItemRef = new FullNameListID(xnodeRet);
                    }
                    else if (xnodeRet.Name.Equals("Desc"))
                    {
                        this.Description = xnodeRet.InnerText;
                    }
                    else if (xnodeRet.Name.Equals("Quantity"))
                    {
                        // InvariantCulture makes "1.5" parse as one and a half whatever the
                        // machine's locale.
                        this.Quantity = Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (xnodeRet.Name.Equals("UnitOfMeasure"))
                    {
                        this.fldUnitOfMeasure = xnodeRet.InnerText;
                    }
                    else if (xnodeRet.Name.Equals("OverrideUOMSetRef"))
                    {
                        this.fldUOMSet = new FullNameListID(xnodeRet);
                    }
                    else if (xnodeRet.Name.Equals("Rate"))
                    {
                        // Rate and RatePercent go through their properties and so set RateType.
                        // The Amount element below writes the field directly and leaves RateType
                        // as it was.
                        this.Rate = Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (xnodeRet.Name.Equals("RatePercent"))
                    {
                        this.RatePercent = Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (xnodeRet.Name.Equals("ClassRef"))
                    {
                        this.fldClass = new FullNameListID(xnodeRet);
                    }
                    else if (xnodeRet.Name.Equals("Amount"))
                    {
                        this.fldAmount = Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                        // A nonzero amount lifts a zero quantity to 1: with Quantity "0" followed
                        // by Amount "25.00", Quantity becomes 1. Since Clear sets Quantity to 1,
                        // this matters only when an earlier Quantity element was zero, and a later
                        // Quantity element still overwrites it.
                        if (fldAmount != 0 && Quantity == 0)
                            this.Quantity = 1.0;
                    }
                    else if (xnodeRet.Name.Equals("InventorySiteRef"))
                    {
                        this.InventorySite = new FullNameListID(xnodeRet);
                    }
                    else if (xnodeRet.Name.Equals("InventorySiteLocationRef"))
                    {
                        this.InventorySiteLocation = new FullNameListID(xnodeRet);
                    }
                    else if (xnodeRet.Name.Equals("SerialNumber"))
                    {
                        this.SerialNumber = xnodeRet.InnerText;
                    }
                    else if (xnodeRet.Name.Equals("LotNumber"))
                    {
                        this.LotNumber = xnodeRet.InnerText;
                    }
                    else if (xnodeRet.Name.Equals("ServiceDate"))
                    {
                        this.ServiceDate = xmlToDateTime(xnodeRet.InnerText);
                    }
                    else if (xnodeRet.Name.Equals("TotalAmount"))
                    {
                        // Writes the same field as Amount, so whichever of the two elements comes
                        // later wins.
                        this.fldAmount = Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (xnodeRet.Name.Equals("SalesTaxCodeRef"))
                    {
                        this.fldSalesTaxCode = new FullNameListID(xnodeRet);
                    }
                    else if (xnodeRet.Name.Equals("IsPrintItemsInGroup"))
                    {
                        // Only the exact lowercase text "true" sets the flag; anything else clears
                        // it.
                        if (xnodeRet.InnerText == "true")
                            this.PrintItemsInGroup = true;
                        else
                            this.PrintItemsInGroup = false;
                    }
                    else if (xnodeRet.Name.Equals("Other1"))
                    {
                        this.fldOther1 = xnodeRet.InnerText;
                    }
                    else if (xnodeRet.Name.Equals("Other2"))
                    {
                        this.fldOther2 = xnodeRet.InnerText;
                    }
                    else if (xnodeRet.Name.Equals("DataExtRet"))
                    {
                        // Uses the current ID, so a DataExtRet read before TxnLineID is tagged
                        // with "-1" from Clear rather than with the line's own ID.
                        DataExtTransaction FieldData = new DataExtTransaction(xnodeRet, this.ObjectType(), this.OrderID, this.ID);
                        dataExtensions.Add(FieldData);
                    }
                    else
                    {
                        // Anything not matched above goes to the subclass hook, whose base version
                        // does nothing.
                        this.TransferInRest(xnodeRet);
                    }
                }
                catch (Exception e)
                {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }

            // Both derived quantities start equal to the parsed Quantity, or to 1 from Clear when
            // no Quantity element was present.
            QuantityToPick = QuantityOrdered = Quantity;

            if (!suppressItem && fldItemRef != null)
            {
                if (dsItem != null)
                {
                    try
                    {
                        // The name is passed through DALROTIXConvert.SearchString before being
                        // quoted into the DataTable.Select filter, and only the first matching row
                        // is used. Any failure here is ignored, and the parsed values stay.
                        System.Data.DataRow[] ItemRows = dsItem.ItemData.Select(String.Format("FullName = '{0}'", DALROTIXConvert.SearchString(fldItemRef.FullName)));
                        if (ItemRows.Length > 0)
                        {
                            DALROTIXQuickItem.ItemDataRow itemRow = (DALROTIXQuickItem.ItemDataRow)ItemRows[0];
                            // The item's own type overrides LineItemType, which otherwise stays
                            // Comment from Clear.
                            this.LineItemType = Enum<enObjectType>.Parse(itemRow.Type);
                            this.QuantityOnHand = itemRow.QuantityOnHand;
                            this.ManPartNumber = itemRow.ManPartNumber;
                            this.ItemSalesDescription = itemRow.SalesDescription;
                            this.ItemPurchaseDescription = itemRow.PurchaseDescription;
                            this.ItemListPrice = itemRow.SalesPrice;
                            this.ItemListAvgCost = itemRow.AverageCost;
                            this.ItemListCost = itemRow.ItemCost;
                            this.PreferredVendor = itemRow.PreferredVendor;
                        }
                    }
                    catch (Exception)
                    {

                    }

                }
                else
                {
                    // Without a cache, each line runs its own Item.Find by full name, asking for
                    // the ListID element, and takes the type and on-hand quantity from the result.
                    // This path has no try block, so any exception it throws is not caught in this
                    // method.
                    Item inItem = new Item(CurrentSession);
                    inItem.Find(new Filter(enFilterType.FullName, fldItemRef.FullName), new Filter(enFilterType.IncludeRetElement, "ListID"));
                    this.LineItemType = inItem.ObjectType();
                    this.QuantityOnHand = inItem.QuantityOnHand;
                }
            }

            // Reached only when inData had children; the early returns above leave Initialized
            // untouched.
            Initialized = true;
        }


        protected virtual void TransferInRest(XmlNode xnodeRet)
        {
        }

        public override string ClassName()
        {
            return "OrderDetail";
        }

        /// <summary>
        /// Finds the data extension whose key matches the field's external name and sets its update
        /// status; when no extension is found, nothing changes. A null field is logged and then
        /// still reaches the lookup, whose exception is caught and logged as well.
        /// </summary>
        public void statusLocalField(QuickFieldMap theField, enUpdateStatus theStatus)
        {
            if (theField == null)
            {
                string msg = "statusLocalField field is null";
                DALROTIXInfo.CurrentLogger.logError(msg);
            }
            try
            {
                DataExtTransaction ext = (DataExtTransaction)this.ExtensionLocate(theField.ExternalName);
                if (ext != null)
                {
                    ext.UpdateStatus = theStatus;
                }
            }
            catch (Exception e)
            {
                string msg = String.Format
                    ("Cannot update Field status: {0}, {1}", FullName, e.Message);
                DALROTIXInfo.CurrentLogger.logError(msg);
            }
        }

        public bool updateLocalField(QuickFieldMap theField, string Value, out string message)
        {
            enObjectType orderType;
            // Maps each detail type to its parent transaction type; an unlisted type passes
            // NotSet.
            if (this.ObjectType() == enObjectType.SalesOrderDetail)
                orderType = enObjectType.SalesOrder;
            else if (this.ObjectType() == enObjectType.EstimateDetail)
                orderType = enObjectType.Estimate;
            else if (this.ObjectType() == enObjectType.CreditMemoDetail)
                orderType = enObjectType.CreditMemo;
            else if (this.ObjectType() == enObjectType.InvoiceDetail)
                orderType = enObjectType.Invoice;
            else if (this.ObjectType() == enObjectType.SalesReceiptDetail)
                orderType = enObjectType.SalesReceipt;
            else
                orderType = enObjectType.NotSet;

            return this.updateLocalTransaction(theField, orderType, this.OrderID, this.ID, Value, out message);

        }

        public override bool updateField(QuickFieldMap theField, string Value, out string message)
        {
            enObjectType orderType;
            // Only sales order and estimate details are mapped here. Every other type, including
            // credit memo and sales receipt details, is passed as an invoice.
            if (this.ObjectType() == enObjectType.SalesOrderDetail)
                orderType = enObjectType.SalesOrder;
            else if (this.ObjectType() == enObjectType.EstimateDetail)
                orderType = enObjectType.Estimate;
            else
                orderType = enObjectType.Invoice;

            return this.updateFieldTransaction(theField, orderType, this.OrderID, this.ID, Value, out message);
        }

        /// <summary>
        /// Builds a new row from the table's row factory without adding it to DetailData, so the
        /// caller must add it. Any exception is swallowed, and the partly filled row is still
        /// returned.
        /// </summary>
        public virtual DALROTIXQuickInvoice.DetailDataRow DetailRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            DALROTIXQuickInvoice.DetailDataRow detailRow;
            detailRow = dsOrder.DetailData.NewDetailDataRow();
            try
            {
                detailRow.Index = loop;
                detailRow.OrderID = this.OrderID;
                detailRow.TxnID = this.ID;
                detailRow.ItemFullName = this.ItemRefName;
                string itemName;
                string parent;
                // Fills ItemName and ItemParent from the full item name through
                // CCRQConvert.NameSplitItem.
                CCRQConvert.NameSplitItem(this.ItemRefName, out itemName, out parent);
                detailRow.ItemName = itemName;
                detailRow.ItemParent = parent;
                if (this.FormatDataSetForPrinting)
                {
                    // For printing, subtotal lines show a single space instead of an item name.
                    // ItemName and ItemParent above keep the split real name.
                    if (this.LineItemType == enObjectType.Subtotal)
                        detailRow.ItemFullName = " ";
                }
                detailRow.Description = this.Description;
                detailRow.UnitOfMeasure = this.UOM;
                detailRow.UOMSet = this.UOMSet;
                detailRow.UnitOfMeasureConversion = UnitOfMeasure.ConversionFactor(this.UOMSet, this.UOM);
                detailRow.Rate = this.Rate;
                detailRow.RatePercent = this.RatePercent;
                detailRow.Class = this.Class;
                detailRow.Amount = this.Amount;
                detailRow.SalesTaxCode = this.SalesTaxCode;
                detailRow.ItemType = this.LineItemType.ToString();
                detailRow.Other1 = this.Other1;
                detailRow.Other2 = this.Other2;
                detailRow.ServiceDate = this.ServiceDate;
                // TaxFlag is written only for taxable codes; other lines keep the column's
                // default.
                if (DALROTIXDatasetSalesTaxCode.Taxable(this.SalesTaxCode))
                {
                    detailRow.TaxFlag = "T";
                }
                if (this.RateType == enOrderRate.Rate)
                {
                    // The three-part format shows 12.5 as "12.50", -3 as "-3.00" and zero as an
                    // empty string. With no leading zero in the pattern, 0.5 shows as ".50".
                    detailRow.TextRate = String.Format("{0:#.00;-#.00;\"\"}", detailRow.Rate);
                }
                if (this.RateType == enOrderRate.RatePercent)
                {
                    // RatePercent holds whole percents and the % format multiplies by 100, so the
                    // value is divided first: 15 becomes 0.15 and shows as "15.00%".
                    detailRow.TextRate = String.Format("{0:#.00%;-#.00%;\"\"}", this.RatePercent / 100.0);
                }
                if (this.LineItemType != enObjectType.Comment)
                {
                    // Comment lines get no amount text. Other lines show a dollar sign and two
                    // decimals, so 25 becomes "$25.00".
                    detailRow.TextAmount = String.Format("{0:$0.00}", this.Amount);
                }
                if (this.LineItemType == enObjectType.Comment)
                {
                    detailRow.Quantity = 0;
                }
                else
                {
                    detailRow.Quantity = this.Quantity;
                }
                detailRow.QtyInvoiced = this.QuantityInvoiced;
                detailRow.InvoiceBackorderQty = this.QuantityBackOrder;
                detailRow.QtyToPick = this.QuantityToPick;
                detailRow.InventoryQtyOnHand = this.QuantityOnHand;
                detailRow.Image = null;
                detailRow.DetailParameter = this.DetailParameter;
                detailRow.Freight = this.Freight;
                detailRow.ManPartNumber = this.ManPartNumber;
                detailRow.PreferredVendor = this.PreferredVendor;
                // Each Detail-type custom field writes its text into the column named by
                // OptionValue and its numeric form into OptionValueNumeric. A per-field try keeps
                // one missing column or bad value from stopping the rest.
                ParmletQValue[] parmlets = GetCustomFieldMaps();
                if (parmlets != null)
                {
                    foreach (ParmletQValue parm in parmlets)
                    {
                        try
                        {
                            if (parm.OptionType == enQParmUserType.Detail)
                            {
                                string fieldValue = this.getField(parm.mapClassification());
                                detailRow[parm.OptionValue] = fieldValue;
                                detailRow[parm.OptionValueNumeric] = DALROTIXConvert.Double(fieldValue);
                            }
                        }
                        catch (Exception e)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
            return detailRow;
        }

        /// <summary>
        /// Returns the value of the first custom field map matching both the type and the option
        /// number. It returns an empty string when none matches or no maps are set.
        /// </summary>
        public string CustomField(int index, enQParmUserType fieldType)
        {
            ParmletQValue[] parmlets = GetCustomFieldMaps();
            string fieldValue;
            if (parmlets != null)
            {
                foreach (ParmletQValue parm in parmlets)
                {
                    try
                    {
                        if (parm.OptionType == fieldType && parm.OptionNumber == index)
                        {
                            fieldValue = this.getField(parm.mapClassification());
                            return fieldValue;
                        }
                    }
                    catch (Exception e)
                    {
                        DALROTIXInfo.CurrentLogger.logError(e.Message);
                    }
                }
            }
            return "";
        }
        public string CustomField(int index)
        {
            return this.CustomField(index, enQParmUserType.Detail);
        }

        /// <summary>
        /// Same search as the index overload, but matching on the map's external name with a
        /// case-sensitive comparison.
        /// </summary>
        public string CustomField(string fieldname, enQParmUserType fieldType)
        {
            ParmletQValue[] parmlets = GetCustomFieldMaps();
            string fieldValue;
            if (parmlets != null)
            {
                foreach (ParmletQValue parm in parmlets)
                {
                    try
                    {
                        if (parm.OptionType == fieldType && parm.MAP.ExternalName == fieldname)
                        {
                            fieldValue = this.getField(parm.mapClassification());
                            return fieldValue;
                        }
                    }
                    catch (Exception e)
                    {
                        DALROTIXInfo.CurrentLogger.logError(e.Message);
                    }
                }
            }
            return "";
        }
        public string CustomField(string fieldname)
        {
            return this.CustomField(fieldname, enQParmUserType.Detail);
        }
        /// <summary>
        /// Produces a placeholder row that keeps the order and line IDs but blanks every value and
        /// marks the line as a comment. Like DetailRow, it does not add the row to the table.
        /// </summary>
        public virtual DALROTIXQuickInvoice.DetailDataRow EmptyDetailRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            DALROTIXQuickInvoice.DetailDataRow detailRow;
            detailRow = dsOrder.DetailData.NewDetailDataRow();
            try
            {
                detailRow.Index = loop;
                detailRow.OrderID = this.OrderID;
                detailRow.TxnID = this.ID;
                detailRow.ItemFullName = "";
                detailRow.Description = "";
                detailRow.Quantity = 0;
                detailRow.UnitOfMeasure = "";
                detailRow.UOMSet = "";
                detailRow.Rate = 0;
                detailRow.RatePercent = 0;
                detailRow.Class = "";
                detailRow.Amount = 0;
                detailRow.SalesTaxCode = "";
                detailRow.ItemType = enObjectType.Comment.ToString();
                detailRow.Other1 = "";
                detailRow.Other2 = "";
                detailRow.QtyInvoiced = 0;
                detailRow.Image = null;
                detailRow.DetailParameter = "";
                detailRow.QtyToPick = 0;
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logError(e.Message);
            }
            return detailRow;
        }
        /// <summary>
        /// Installs the shared item cache that TransferIn consults for every line parsed
        /// afterwards; passing null removes it.
        /// </summary>
        public static void SetItemData(DALROTIXQuickItem inData)
        {
            dsItem = inData;
        }
    }
}
