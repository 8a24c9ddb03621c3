/*
 * Models one detail line of an order-type transaction. A line is filled either from a response XML
 * line node (TransferIn) or from a row of the invoice detail table (the row constructor), and
 * DetailRow turns it back into such a row for display or printing. Setting Rate, RatePercent or
 * Amount also records which of them prices the line, and DetailRow formats its text rate from that
 * choice. Two static members, set through SetItemData and SuppressItem, are shared by all
 * instances and decide how TransferIn resolves a line's item type: from a preloaded item table, by
 * a per-line Item query, or not at all.
 */
namespace DALROTIX.Quick
{
    using System;

    using System.Data;
    using System.Windows.Forms;
    using System.Xml;
    using System.Collections;
    using DALROTIX;

    /// <summary>
    /// Subclasses can read extra XML elements by overriding TransferInRest, which receives each
    /// child node that TransferIn does not match by name.
    /// </summary>
    public abstract class OrderDetail : BaseFileObject
    {
        #region Fields
        /// <summary>
        /// Shared by every instance. When non-null, TransferIn looks the item type up by full name
        /// in its ItemData table instead of running an Item query for each line. Null means the
        /// query is used.
        /// </summary>
        private static DALROTIXQuickItem dsItem  = null;
        /// <summary>
        /// When true, TransferIn skips the item-type lookup, so the line type stays at the
        /// objTextLine that Clear sets unless TransferInRest changes it.
        /// </summary>
        private static bool suppressItem = false;
        /// <summary>
        /// Read only by DetailRow, where true makes group lines show a single space as ItemRef.
        /// </summary>
        private bool formatDataSetForPrinting = false;
        protected string fldOrderID;
        protected FullNameListID fldItemRef;
        protected string fldDescription;
        protected double fldQuantity;
        protected double fldRate;
        protected double fldRatePercent;
        protected FullNameListID fldClass;
        protected double fldAmount;
        protected FullNameListID fldSalesTaxCode;
        protected string fldOther1;
        protected string fldOther2;
        protected DateTime fldServiceDate;
        protected string fldUnitOfMeasure;
        protected FullNameListID fldUOMSet;
        internal enObjectType fldlineItemType;
        internal bool fldIsGroup;
        /// <summary>
        /// Set from the IsPrintItemsInGroup element: only the exact text "true" gives true,
        /// anything else false.
        /// </summary>
        internal bool fldprintItemsInGroup;
        /// <summary>
        /// Holds the pricing mode last chosen. Each of the Amount, Rate and RatePercent setters
        /// overwrites it, so it reflects whichever was assigned last. Clear resets it to atAmount.
        /// </summary>
        protected enOrderRate fldRateType;
        /// <summary>
        /// Can change only through the property setter when the session passes VersionTest(5.0).
        /// Otherwise it keeps its current value; Clear does not reset it.
        /// </summary>
        private bool allowAddDataExt;
        /// <summary>
        /// Sub-lines of a group line. Clear replaces it with a new empty ArrayList, so it is
        /// non-null after construction unless the setter assigns null.
        /// </summary>
        protected ArrayList groupLines;
        #endregion

        #region Constructors
        public OrderDetail(Session inSession)
            : base(" ", inSession)
        {
            // Clear gives every field its default before anything else reads it.
            this.Clear();
        }


        /// <summary>
        /// Builds a line from a detail table row, the reverse of DetailRow. ratetype selects the
        /// single price column that is copied, and the setter used decides RateType. atPriceLevel
        /// and the default branch go through Rate and give atRate. For example, atPriceLevel with
        /// Rate 12.5 yields Rate 12.5, Amount 0 and RateType atRate. An exception stops the copy at
        /// that step, leaving later fields at Clear's defaults.
        /// </summary>
        public OrderDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession)
            : base(" ", inSession)
        {
            this.Clear();
            try
            {
                OrderID = workRow.OrderID;
                SetID(workRow.TxnID);
                ItemRefName = workRow.ItemRef;
                Description = workRow.Description;
                Quantity = workRow.Quantity;
                UnitOfMeasure = workRow.UnitOfMeasure;
                UOMSet = workRow.UOMSet;
                switch (ratetype)
                {
                    case enOrderRate.atPriceLevel:
                        Rate = workRow.Rate;
                        break;
                    case enOrderRate.atAmount:
                        Amount = workRow.Amount;
                        break;
                    case enOrderRate.atRatePercent:
                        RatePercent = workRow.RatePercent;
                        break;
                    default:
                        Rate = workRow.Rate;
                        break;
                }
                Class = workRow.Class;
                SalesTaxCode = workRow.SalesTaxCode;
                // DetailRow stores the type with the enum's ToString, and CCRQConvert.ObjectType
                // turns that text back into the enum.
                fldlineItemType = CCRQConvert.ObjectType(workRow.ItemType);
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region Properties
        
        public bool FormatDataSetForPrinting
        {
            get { return formatDataSetForPrinting; }
            set { formatDataSetForPrinting = value; }
        }
        /// <summary>
        /// Transactional user level
        /// </summary>
        public string DetailParameter
        {
            get;
            set;
        }
        public bool AllowAddDataExt
        {
            get
            {
                return allowAddDataExt;
            }
            set
            {
                // Without the session version check passing, the assignment is ignored silently.
                if (localSession.VersionTest(5.0))
                    allowAddDataExt = value;
            }
        }

        public ArrayList GroupLines
        {
            get { return groupLines; }
            set { groupLines = value; }
        }
        public enObjectType LineItemType
        {
            get { return fldlineItemType; }
            set { fldlineItemType = value; }
        }
        public DateTime ServiceDate
        {
            get { return fldServiceDate; }
            set { fldServiceDate = value; }
        }
        /// <summary>
        /// Read-only. It changes only through the three price setters or Clear.
        /// </summary>
        public enOrderRate RateType
        {
            get { return fldRateType; }
        }

        public string Description
        {
            get { return fldDescription; }
            set { fldDescription = value; }
        }

        /// <summary>
        /// Shares fldItemRef with ItemRefName. The getter returns "" while it is null, and the
        /// setter creates it on first use. Setting only the ID therefore leaves the full name unset
        /// by this class.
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

        /// <summary>
        /// Same lazy pattern as ItemRefID, over the same FullNameListID object.
        /// </summary>
        public string ItemRefName
        {
            get
            {
                if (fldItemRef == null)
                    return "";
                return fldItemRef.FullName;
            }
            set
            {
                if (fldItemRef == null)
                    fldItemRef = new FullNameListID();
                fldItemRef.FullName = value;
            }
        }

        /// <summary>
        /// Returns "" until a class is set, and creates the reference on first assignment.
        /// </summary>
        public string Class
        {
            get
            {
                if (fldClass == null)
                    return "";
                return fldClass.FullName;
            }
            set
            {
                if (fldClass == null)
                    fldClass = new FullNameListID();
                fldClass.FullName = value;
            }
        }
        /// <summary>
        /// Used to tie this object instance to the containing object instance
        /// </summary>
        public string OrderID
        {
            get { return fldOrderID; }
            set { fldOrderID = value; }
        }


        public double Quantity
        {
            get { return fldQuantity; }
            set { fldQuantity = value; }
        }

        public string UnitOfMeasure
        {
            get { return fldUnitOfMeasure; }
            set
            {
                // Truncated through maxString to 31 characters. TransferIn writes the field
                // directly, so values read from XML are not shortened.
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
            set
            {
                if (fldUOMSet == null)
                    fldUOMSet = new FullNameListID();
                // The set name is truncated to 31 characters, like UnitOfMeasure.
                fldUOMSet.FullName = DALROTIXConvert.maxString(value, 31);
            }
        }

        public double Amount
        {
            get { return fldAmount; }
            set
            {
                fldAmount = value;
                // Assigning Amount marks the line as priced by amount. TransferIn writes fldAmount
                // directly, so the Amount and TotalAmount elements do not change RateType.
                fldRateType = enOrderRate.atAmount;
            }
        }

        public double Rate
        {
            get { return fldRate; }
            set
            {
                fldRate = value;
                // Assigning Rate marks the line as priced by rate, even if the value is 0.
                fldRateType = enOrderRate.atRate;
            }
        }

        public double RatePercent
        {
            get { return fldRatePercent; }
            set
            {
                fldRatePercent = value;
                // Assigning RatePercent marks the line as priced by percentage.
                fldRateType = enOrderRate.atRatePercent;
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
            set
            {
                if (fldSalesTaxCode == null)
                    fldSalesTaxCode = new FullNameListID();
                fldSalesTaxCode.FullName = value;
            }
        }

        public bool IsGroup
        {
            get { return fldIsGroup; }
        }

        public bool IsRealItem
        {
            // True for expense, non-inventory, inventory, payment and service lines, and for group
            // lines. It is false for text lines and for every other type.
            get
            {
                if (LineItemType == enObjectType.objExpense)
                    return true;
                if (LineItemType == enObjectType.objNonInventory)
                    return true;
                if (LineItemType == enObjectType.objInventory)
                    return true;
                if (LineItemType == enObjectType.objPayment)
                    return true;
                if (LineItemType == enObjectType.objService)
                    return true;
                if (IsGroup)
                    return true;
                return false;
            }
        }

        public bool Taxable
        {
            get
            {
                // Only the exact code "NON" counts as non-taxable. A line with no tax code reads
                // "" and so counts as taxable.
                if (SalesTaxCode == "NON")
                    return false;
                return true;
            }
            set
            {
                // Writes "TAX" or "NON" through SalesTaxCode, which creates the reference if
                // needed.
                if (value == true)
                    SalesTaxCode = "TAX";
                else
                    SalesTaxCode = "NON";
            }
        }

        public string Other1
        {
            get { return fldOther1; }
            // Truncated to 29 characters. TransferIn assigns fldOther1 directly without
            // truncation.
            set { fldOther1 = maxString(value, 29); }
        }

        public string Other2
        {
            get { return fldOther2; }
            set { fldOther2 = maxString(value, 29); }
        }
        #endregion

        #region Overridable procedures
        /// <summary>
        /// Called by both constructors and at the start of TransferIn, so a reused instance keeps
        /// nothing from an earlier load. Defaults are ID "-1", quantity 1, no price, atAmount, a
        /// text line and the current time as service date.
        /// </summary>
        protected virtual void Clear()
        {
            base.Clear();
            SetID("-1");
            fldDescription = "";
            fldItemRef = null;
            fldClass = null;
            fldSalesTaxCode = null;
            fldQuantity = 1;
            fldUnitOfMeasure = "";
            fldUOMSet = null;
            fldAmount = 0;
            fldRate = 0;
            fldRatePercent = 0;
            fldRateType = enOrderRate.atAmount;
            fldlineItemType = enObjectType.objTextLine;
            fldIsGroup = false;
            fldprintItemsInGroup = false;
            // optional store carry through
            fldOrderID = "";
            fldServiceDate = DateTime.Now;
            fldOther1 = "";
            fldOther2 = "";
            groupLines = new ArrayList();
            DetailParameter = "";
        }

        /// <summary>
        /// Parses one line node of a response. Child elements are matched by exact name in document
        /// order, and unmatched names go to TransferInRest. An exception on one element is logged
        /// and the loop moves on to the next, so one bad value does not drop the whole line.
        /// </summary>
        protected virtual void TransferIn(XmlNode inData, string parentOrderID)
        {
            Clear();

            // originalData is stored even for null or childless input. Both early returns leave
            // Initialized untouched and OrderID empty.
            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;

            // The parent order ID is assigned before the loop, so DataExtRet elements are built
            // with it.
            fldOrderID = parentOrderID;
            XmlNodeList allNodes = inData.ChildNodes;
            foreach (XmlNode node in allNodes)
            {
                try
                {
                    // ItemRef and ItemGroupRef both fill fldItemRef, so the later element wins.
                    // Rate and RatePercent go through the setters and change RateType. A
                    // double.Parse failure throws, is logged below, and leaves the field as it
                    // was.
                    if (node.Name.Equals("TxnLineID"))
                        SetID(node.InnerText);
                    else if (node.Name.Equals("ItemRef"))
                        fldItemRef = new FullNameListID(node);
                    else if (node.Name.Equals("ItemGroupRef"))
                        fldItemRef = new FullNameListID(node);
                    else if (node.Name.Equals("Desc"))
                        fldDescription = node.InnerText;
                    else if (node.Name.Equals("Quantity"))
                        fldQuantity = double.Parse(node.InnerText);
                    else if (node.Name.Equals("UnitOfMeasure"))
                        fldUnitOfMeasure = node.InnerText;
                    else if (node.Name.Equals("OverrideUOMSetRef"))
                        fldUOMSet = new FullNameListID(node);
                    else if (node.Name.Equals("Rate"))
                        Rate = double.Parse(node.InnerText);
                    else if (node.Name.Equals("RatePercent"))
                        RatePercent = double.Parse(node.InnerText);
                    else if (node.Name.Equals("ClassRef"))
                        fldClass = new FullNameListID(node);
                    else if (node.Name.Equals("Amount"))
                    {
                        fldAmount = double.Parse(node.InnerText);
                        // Processing follows element order. Quantity 0 followed by Amount 50 gives
                        // quantity 1.0, while Amount 50 followed by Quantity 0 leaves it at 0.
                        // Without any Quantity element, Clear's 1 already applies.
                        if (fldAmount != 0 && fldQuantity == 0)
                            fldQuantity = 1.0;
                    }
                    else if (node.Name.Equals("ServiceDate"))
                        fldServiceDate = xmlToDateTime(node.InnerText);
                    else if (node.Name.Equals("TotalAmount"))
                        fldAmount = double.Parse(node.InnerText);
                    else if (node.Name.Equals("SalesTaxCodeRef"))
                        fldSalesTaxCode = new FullNameListID(node);
                    else if (node.Name.Equals("IsPrintItemsInGroup"))
                        if (node.InnerText == "true")
                            fldprintItemsInGroup = true;
                        else
                            fldprintItemsInGroup = false;
                    else if (node.Name.Equals("Other1"))
                        fldOther1 = node.InnerText;
                    else if (node.Name.Equals("Other2"))
                        fldOther2 = node.InnerText;
                    else if (node.Name.Equals("DataExtRet"))
                    {
                        // Built with the line ID known at this point. If TxnLineID comes after
                        // DataExtRet, the extension receives Clear's "-1".
                        DataExtTransaction de = new DataExtTransaction(node, ObjectType(), OrderID, ID);
                        dataExtensions.Add(de);
                    }
                    else
                        TransferInRest(node);
                }
                catch (Exception ex)
                {
                    DALROTIXInfo.CurrentLogger.logError(ex.Message);
                }
            }
            // Transfer item type from item
            if (suppressItem == false)
            {
                // The type lookup runs once after all elements are read, using the item's full
                // name.
                if (fldItemRef != null)
                {
                    if (dsItem != null)
                    {
                        try
                        {
                            // Single quotes are doubled for the Select filter string, so O'Neil
                            // becomes 'O''Neil'. A null full name is matched as "".
                            DataRow[] dr = dsItem.ItemData.Select("FullName = '" + (fldItemRef.FullName ?? "").Replace("'", "''") + "'");
                            if (dr.Length > 0)
                            {
                                DALROTIXQuickItem.ItemDataRow workRow = (DALROTIXQuickItem.ItemDataRow)dr[0];
                                // Only the first matching row is used. With no match, the type
                                // keeps its current value.
                                fldlineItemType = CCRQConvert.ObjectType(workRow.Type);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    else
                    {
                        Item workItem = new Item(CurrentSession);
                        // Without the shared table, every line triggers its own Item query by
                        // name, asking for the ListID attribute. The type is then taken from the
                        // Item's ObjectType().
                        workItem.Find(new Filter(enFilterType.ftName_InEntireArray,
                        fldItemRef.FullName), new Filter(enFilterType.ftObject_OrAttribute, "ListID"));
                        fldlineItemType = workItem.ObjectType();
                    }
                }
            }
            // Reached only when the node had children, so empty input never marks the line
            // initialized.
            Initialized = true;
        }


        /// <summary>
        /// Default does nothing, so elements not named above are ignored.
        /// </summary>
        protected virtual void TransferInRest(XmlNode xnodeRet)
        { }

        #endregion

        #region Overridden procedures
        public override string ClassName()
        {
            return "OrderDetail";
        }

        #endregion

        #region Local Override
        /// <summary>
        /// Finds the data extension whose key is the field's ExternalName and sets its
        /// UpdateStatus. A null field is logged, and the lookup that follows then throws and is
        /// logged again by the catch. A missing extension is ignored.
        /// </summary>
        public void statusLocalField(QuickFieldMap theField, enUpdateStatus theStatus)
        {
            if (theField == null)
            {
                string msg = string.Format("statusLocalField field is null");
                DALROTIXInfo.CurrentLogger.logError(msg);
            }
            try
            {
                DataExtTransaction de = (DataExtTransaction)ExtensionLocate(theField.ExternalName);
                if (de != null)
                    de.UpdateStatus = theStatus;

            }
            catch (Exception ex)
            {
                string msg = string.Format("Cannot update Field status: {0}, {1}", FullName, ex.Message);
                DALROTIXInfo.CurrentLogger.logError(msg);
            }

        }

        /// <summary>
        /// The line object type is chosen from the parent type: credit memo gives
        /// objCreditMemoLine, estimate gives objEstimateLine, and anything else gives
        /// objInvoiceLine. OrderID and ID identify the line.
        /// </summary>
        public bool updateLocalField(QuickFieldMap theField, string Value, out string message)
        {
            enObjectType ot;
            if (ObjectType() == enObjectType.objCreditMemo)
                ot = enObjectType.objCreditMemoLine;
            else if (ObjectType() == enObjectType.objEstimate)
                ot = enObjectType.objEstimateLine;
            else
                ot = enObjectType.objInvoiceLine;
            return updateLocalTransaction(theField, ot, OrderID, ID, Value, out message);
        }
        #endregion
        #region Remote Override
        /// <summary>
        /// Uses the same parent-to-line type mapping as updateLocalField, but sends the update
        /// through updateFieldTransaction.
        /// </summary>
        public override bool updateField(QuickFieldMap theField, string Value, out string message)
        {
            enObjectType ot;
            if (ObjectType() == enObjectType.objCreditMemo)
                ot = enObjectType.objCreditMemoLine;
            else if (ObjectType() == enObjectType.objEstimate)
                ot = enObjectType.objEstimateLine;
            else
                ot = enObjectType.objInvoiceLine;
            return updateFieldTransaction(theField, ot, OrderID, ID, Value, out message);
        }
        #endregion

        #region Public Procedures
        /// <summary>
        /// Creates a new row in dsOrder's DetailData table but does not add it, so the caller adds
        /// it. loop becomes the row's Index.
        /// </summary>
        public virtual DALROTIXQuickInvoice.DetailDataRow DetailRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            DALROTIXQuickInvoice.DetailDataRow
            tDetailRow = dsOrder.DetailData.NewDetailDataRow();
            try
            {
                tDetailRow.Index = loop;
                tDetailRow.OrderID = OrderID;
                tDetailRow.TxnID = ID;
                tDetailRow.ItemRef = ItemRefName;
                //Added in to be sure Object is not set to a null value
                if (FormatDataSetForPrinting)
                {
                    // Only when formatting for printing, group lines show a single space instead
                    // of the item name.
                    if (LineItemType == enObjectType.objGroupLine)
                        tDetailRow.ItemRef = " ";
                }
                tDetailRow.Description = Description;
                // Text lines always get quantity 0 in the row, whatever Quantity holds.
                if (LineItemType == enObjectType.objTextLine)
                    tDetailRow.Quantity = 0;
                else
                    tDetailRow.Quantity = Quantity;
                tDetailRow.UnitOfMeasure = UnitOfMeasure;
                tDetailRow.UOMSet = UOMSet;
                tDetailRow.Rate = Rate;
                tDetailRow.RatePercent = RatePercent;
                tDetailRow.Class = Class;
                tDetailRow.Amount = Amount;
                tDetailRow.SalesTaxCode = SalesTaxCode;
                tDetailRow.ItemType = fldlineItemType.ToString();
                tDetailRow.Other1 = Other1;
                tDetailRow.Other2 = Other2;
                tDetailRow.ServiceDate = fldServiceDate;
                // Case-insensitive, so "tax" also sets TaxFlag "T". Other codes leave TaxFlag
                // unset.
                if (SalesTaxCode.ToUpper() == "TAX")
                    tDetailRow.TaxFlag = "T";
                
                // Two decimals, with a minus sign for negatives and an empty string for zero. For
                // example, Rate 12.5 gives "12.50" and Rate 0 gives "". Amount-priced lines get no
                // TextRate.
                if (RateType == enOrderRate.atRate)
                    tDetailRow.TextRate = String.Format("{0:#.00;-#.00;\"\"}", tDetailRow.Rate);
                // RatePercent is stored as a percentage and divided by 100 before the % format
                // multiplies it back. For example, 7.5 becomes 0.075, which prints as "7.50%".
                if (RateType == enOrderRate.atRatePercent)
                    tDetailRow.TextRate = String.Format("{0:#.00%;-#.00%;\"\"}", (RatePercent / 100.0));
                // Literal dollar sign with two fixed decimals and no grouping, for example 1234.5
                // prints as "$1234.50". Text lines get no TextAmount.
                if (LineItemType != enObjectType.objTextLine)
                    tDetailRow.TextAmount = String.Format("{0:$0.00}", Amount);
                tDetailRow.QtyInvoiced = 0;
                tDetailRow.Image = null;
                tDetailRow.DetailParameter = DetailParameter;
                // Each custom field map of Transaction type copies this line's field value into
                // the row column named by OptionValue. A failure on one map is logged and the
                // remaining maps are still copied.
                ParmletQValue[] ppv = GetCustomFieldMaps();
                if (ppv != null)
                    foreach (ParmletQValue qpv in ppv)
                    {
                        try
                        {
                            if (qpv.OptionType == enQParmUserType.Transaction)
                            {
                                string fieldValue = getField((FieldMap)qpv.mapClassification());
                                string fldName = qpv.OptionValue;
                                tDetailRow[fldName] = fieldValue;
                            }
                        }
                        catch (Exception ex)
                        {
                            DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        }
                    }

            }
            catch (Exception ex)
            {
            }
            // The row is returned even if an earlier step threw. Columns after the failing step
            // keep their defaults.
            return tDetailRow;
        } // DetailRow

        /// <summary>
        /// Blank placeholder row that carries only Index, OrderID and TxnID, typed as a text line.
        /// ServiceDate, TaxFlag, TextRate and TextAmount are left unset.
        /// </summary>
        public virtual DALROTIXQuickInvoice.DetailDataRow EmptyDetailRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            DALROTIXQuickInvoice.DetailDataRow tDetailRow = dsOrder.DetailData.NewDetailDataRow();
            try
            {
                tDetailRow.Index = loop;
                tDetailRow.OrderID = OrderID;
                tDetailRow.TxnID = ID;
                tDetailRow.ItemRef = "";
                tDetailRow.Description = "";
                tDetailRow.Quantity = 0;
                tDetailRow.UnitOfMeasure = "";
                tDetailRow.UOMSet = "";
                tDetailRow.Rate = 0;
                tDetailRow.RatePercent = 0;
                tDetailRow.Class = "";
                tDetailRow.Amount = 0;
                tDetailRow.SalesTaxCode = "";
                tDetailRow.ItemType = enObjectType.objTextLine.ToString();
                tDetailRow.Other1 = "";
                tDetailRow.Other2 = "";
                tDetailRow.QtyInvoiced = 0;
                tDetailRow.Image = null;
                tDetailRow.DetailParameter = "";
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
            return tDetailRow;
        } // DetailRow

        /// <summary>
        /// Affects every later TransferIn on any instance. Passing null switches back to per-line
        /// Item queries.
        /// </summary>
        public static void SetItemData(DALROTIXQuickItem inData)
        {
            dsItem = inData;
        }
        /// <summary>
        /// Like SetItemData, this is shared state that applies to every later TransferIn call.
        /// </summary>
        public static void SuppressItem(bool value)
        {
            suppressItem = value;
        }
        #endregion
    }
}
