/*
 * Holds one purchase-order line or line group with all of its own fields, parsed from response XML
 * and written back into add or modify requests. The XML constructor passes a PurchaseOrderLineRet
 * or PurchaseOrderLineGroupRet element to TransferIn. TransferIn clears the object, reads each
 * known child element, builds nested lines into GroupLines and then looks up the item to set the
 * line type. AddOrUpdate uses that line type and the session's supported version to choose which
 * elements to append, recursing into nested lines on modify. addFieldLocal and the updateField
 * overloads record or update data extensions, and DetailRow copies the values into a typed data
 * row.
 */
namespace DALROTIX.Quick;
using DevExpress.Xpo;
using System.Xml;
using System;
using System.Collections;

public class PurchaseOrderDetailOldForm : BaseFileObject
{
    /// <summary>
    /// Parent order ID. TransferIn's Clear blanks it and then restores it from parentOrderID once
    /// the node is accepted.
    /// </summary>
    protected string fldOrderID;

    protected FullNameListID fldItemRef;
    protected string fldManufacturerPartNumber;     /*v7.0*/
    protected string fldUnitOfMeasure;              /*v7.0*/
    /// <summary>
    /// Unit-of-measure set override, written by AddOrUpdate whenever a unit is sent and this is not
    /// null.
    /// </summary>
    protected FullNameListID fldUOMSet;             /*v7.0*/
    protected string fldDescription;
    protected double fldQuantity;
    protected double fldRate;
    protected FullNameListID fldClass;
    protected double fldAmount;
    protected FullNameListID fldCustomer;
    /// <summary>
    /// Set to DateTime.Now by Clear, so a line without a ServiceDate element carries the time it
    /// was cleared.
    /// </summary>
    protected DateTime fldServiceDate;
    protected double fldReceivedQuantity;
    protected bool fldIsManuallyClosed;

    protected string fldOther1;                     /*v6.0*/
    protected string fldOther2;                     /*v6.0*/
    /// <summary>
    /// Line type: Comment after Clear, then set from an item lookup at the end of parsing.
    /// AddOrUpdate uses it to decide which elements to send.
    /// </summary>
    internal enObjectType fldlineItemType;
    /// <summary>
    /// True for a group node; only TransferIn sets it, and it is read through IsGroup.
    /// </summary>
    internal bool fldIsGroup;                       /*v3.1*/
    internal bool fldprintItemsInGroup;             /*v3.2*/

    /// <summary>
    /// Nested lines of a group. Clear recreates the list and TransferIn fills it from
    /// PurchaseOrderLineRet children.
    /// </summary>
    protected ArrayList groupLines;                 /*v3.1*/

    // data extension definition support
    private bool allowAddDataExt;
    private static string defLabelQuantity = ""; 

    public PurchaseOrderDetailOldForm(Session inSession)
        : base(" ", inSession)
    {
        Clear();
    }		

    public PurchaseOrderDetailOldForm(string masterInvoiceID, Session inSession)
        : base(" ", inSession)
    {
        Clear();
        fldOrderID = masterInvoiceID;
    }		

    internal PurchaseOrderDetailOldForm(string masterInvoiceID, XmlNode inData, Session inSession)
        : base(" ", inSession)
    {
        fldOrderID = masterInvoiceID;
        if (inData == null)
        {
            return;
        }

        if (!inData.Name.Equals("PurchaseOrderLineRet") && !inData.Name.Equals("PurchaseOrderLineGroupRet"))
        {
            return;
        }
        TransferIn(inData, masterInvoiceID);
    }	

    public bool AllowAddDataExt
    {
        get { return this.allowAddDataExt; }
        set { 
            // The value is stored only when the session passes the 5.0 version test; otherwise the
            // assignment is ignored and the flag keeps its earlier value, which starts as false.
            // Clear does not reset it.
            if (this.localSession.VersionTest(5.0))
            {
                this.allowAddDataExt = value; 
            }            
        }
    }	

    public System.Collections.ArrayList GroupLines
    {
        get { return this.groupLines; }
        // Accepts null. AddOrUpdate checks for null before walking the list, and TransferIn's
        // Clear replaces it with an empty list.
        set { this.groupLines = value; }
    }	

    public bool IsGroup
    {
        get { return this.fldIsGroup; }
    }

    public enObjectType LineItemType
    {
        get { return this.fldlineItemType; }
        set { this.fldlineItemType = value; }
    }	

    public string OrderID
    {
        get { return fldOrderID; }
        set { fldOrderID = value; }
    }

    public string Description
    {
        get { return fldDescription; }
        set { fldDescription = value; }
    }

    public double Rate
    {
        get { return fldRate; }
        set { fldRate = value; }
    }

    
    public string ManufacturerPartNumber
    {
        get { return fldManufacturerPartNumber; }
        // The setter passes values through maxString with 31, but TransferIn assigns the field
        // directly, so parsed values bypass that limit.
        set { fldManufacturerPartNumber = maxString(value, 31); }
    }

    public string UnitOfMeasure
    {
        get { return fldUnitOfMeasure; }
        set { fldUnitOfMeasure = maxString(value, 31); }
    }

    public DateTime ServiceDate
    {
        get { return fldServiceDate; }
        set { fldServiceDate = value; }
    }
    
    public string UOMSet
    {
        // Returns an empty string rather than null when no set is held.
        get { return fldUOMSet == null ? "" : fldUOMSet.FullName; }
        set { this.fldUOMSet = new FullNameListID(maxString(value, 31)); }
    }
    
    public string ItemRefID
    {
        get { return fldItemRef == null ? "" : fldItemRef.ListID; }
        // Creates an empty reference if needed and changes only its ListID, keeping any FullName
        // already set.
        set {if (fldItemRef == null) {fldItemRef = new FullNameListID();} fldItemRef.ListID = value; }
    }
    public string ItemRefName
    {
        get { return fldItemRef == null ? "" : fldItemRef.FullName; }
        // Replaces the whole reference with one built from the name, so a ListID set earlier
        // through ItemRefID is discarded. When both are needed, set the name before the ID.
        set { fldItemRef = new FullNameListID(value); }
    }

    public double Quantity
    {
        get { return fldQuantity; }
        set { fldQuantity = value; }
    }

    public double Amount
    {
        get { return fldAmount; }
        set { fldAmount = value; }
    }

    public string Class
    {
        get { return fldClass == null ? "" : fldClass.FullName; }
        // Passed through maxString with a limit of 159 instead of 31.
        set { fldClass = new FullNameListID(maxString(value, 159)); }
    }

    protected override void UpdateCustomFieldDefinitions()
    {
    }

    public override bool PassMinLevel()
    {
        // Passes when the session's version test accepts MinLevel, which is 2.0.
        return this.CurrentSession.VersionTest(MinLevel());
    }

    public static double MinLevel()
    {
        return 2.0;
    }

    protected virtual void Clear()
    {
        base.Clear();

        // The ID becomes "-1" and the line type Comment. A cleared line that is never parsed is
        // therefore written by AddOrUpdate as a comment line with only a description.
        this.SetID("-1");
        fldDescription = "";
        fldItemRef = new FullNameListID();
        fldClass = new FullNameListID();
        fldUnitOfMeasure = "";
        fldUOMSet = new FullNameListID();
        fldManufacturerPartNumber = "";
        fldQuantity = 0;
        fldAmount = 0;
        fldRate = 0;
        fldIsGroup = false;
        fldlineItemType = enObjectType.Comment;
        fldprintItemsInGroup = false;
        fldOrderID = "";
        fldCustomer = new FullNameListID();
        fldServiceDate = DateTime.Now;
        fldReceivedQuantity = 0;
        fldIsManuallyClosed = false;
        fldOther1 = "";                     /*v6.0*/
        fldOther2 = "";                     /*v6.0*/
        groupLines = new ArrayList();
    }

    protected override string QueryRequest() { return "Rq"; }
    protected override string QueryResponse() { return "Rs"; }


    public override enObjectType ObjectType()
    {
        return enObjectType.PurchaseOrderDetail;
    }
    protected override enObjectClass ObjectClass()
    {
        return enObjectClass.Transaction;
    }

    /// <summary>
    /// Returns null, so a single line has no query of its own.
    /// </summary>
    protected override XmlNodeList Query(params Filter[] inFilter)
    {
        return null;
    }

    protected override void TransferIn(XmlNode inData)
    {
    }

    protected virtual void TransferIn(XmlNode inData, string parentOrderID)
    {
        // Clear runs first and wipes everything, including the OrderID set by the constructor and
        // any earlier GroupLines, so the object reflects only this node.
        this.Clear();

        // The node is kept even when it is rejected by the checks below.
        originalData = inData;
        if (inData == null)
        {
            return;
        }
        // A node without children returns here with its fields cleared and Initialized not set.
        // OrderID stays blank because the restore further down is never reached.
        if (!inData.HasChildNodes)
        {
            return;
        }


        if (inData.Name.Equals("PurchaseOrderLineRet"))
        {
            this.fldIsGroup = false;
        }
        else if (inData.Name.Equals("PurchaseOrderLineGroupRet"))
        {
            this.fldIsGroup = true;
        }
        else
        {
            return;
        }
        // Restores the parent ID that Clear blanked. For example, a child built with
        // masterInvoiceID "A" ends with OrderID "A" only when its node passes the checks above.
        fldOrderID = parentOrderID;

        XmlNodeList nodes = inData.ChildNodes;
        // Each child is matched by exact element name and unknown names are ignored. An exception
        // in one child is logged without stopping the others.
        foreach (XmlNode xnodeRet in nodes)
        {

            try
            {
                if (xnodeRet.Name.Equals("TxnLineID"))
                {
                    SetID(xnodeRet.InnerText);
                }
                else if (xnodeRet.Name.Equals("ItemRef"))
                {
                    fldItemRef = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("ItemGroupRef"))
                {
                    // ItemRef and ItemGroupRef fill the same field, so a group's ItemGroupRef is
                    // stored and written back the same way.
                    fldItemRef = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("ManufacturerPartNumber"))
                {
                    this.fldManufacturerPartNumber = xnodeRet.InnerText;
                }
                else if (xnodeRet.Name.Equals("Desc"))
                {
                    fldDescription = xnodeRet.InnerText;
                }
                else if (xnodeRet.Name.Equals("Quantity"))
                {
                    // double.Parse uses the invariant culture, as the XML always uses a decimal
                    // point; a value that fails is caught below and leaves the field at zero.
                    fldQuantity = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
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
                    fldRate = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("ClassRef"))
                {
                    fldClass = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("Amount"))
                {
                    fldAmount = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("TotalAmount"))
                {
                    // Amount and TotalAmount fill the same field; if both appear, the later one in
                    // document order wins.
                    fldAmount = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("CustomerRef"))
                {
                    this.fldCustomer = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("ServiceDate"))
                {
                    this.fldServiceDate = xmlToDateTime(xnodeRet.InnerText);
                }
                else if (xnodeRet.Name.Equals("ReceivedQuantity"))
                {
                    this.fldReceivedQuantity = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("IsManuallyClosed"))
                {
                    // Only the exact text "true" sets the flag; any other text, including "True"
                    // or "1", clears it. IsPrintItemsInGroup below follows the same rule.
                    if (xnodeRet.InnerText == "true")
                    {
                        this.fldIsManuallyClosed = true;
                    }
                    else
                    {
                        this.fldIsManuallyClosed = false;
                    }
                }
                else if (xnodeRet.Name.Equals("IsPrintItemsInGroup"))
                {
                    if (xnodeRet.InnerText == "true")
                    {
                        this.fldprintItemsInGroup = true;
                    }
                    else
                    {
                        this.fldprintItemsInGroup = false;
                    }
                }
                else if (xnodeRet.Name.Equals("DataExtRet"))
                {
                    // The extension is tied to this.ID as it stands now. That is the parsed
                    // TxnLineID only if that element came earlier among the children; otherwise it
                    // is the "-1" from Clear.
                    DataExtTransaction newDataExt = new DataExtTransaction(xnodeRet, ObjectType(), fldOrderID, this.ID);
                    this.dataExtensions.Add(newDataExt);
                }
                else if (xnodeRet.Name.Equals("PurchaseOrderLineRet"))
                {
                    // The nested line is built with this group's ID as its master ID and parses
                    // itself the same way, including its own item lookup.
                    PurchaseOrderDetailOldForm newItem = new PurchaseOrderDetailOldForm(ID, xnodeRet, localSession);
                    groupLines.Add(newItem);
                }		
            }
            catch (Exception err)
            {
                DALROTIXInfo.CurrentLogger.logError(err.Message);
            }
        }

        // fldItemRef is never null here because Clear sets an empty reference, so the lookup
        // always runs, even for a line without an item.
        if (fldItemRef != null)
        {
            // Finds the item by full name, requesting only ListID, and takes its ObjectType as the
            // line type. An exception here is outside the per-child try, so it reaches the caller
            // and Initialized stays false.
            Item onItem = new Item(this.CurrentSession);
            onItem.Find(new Filter(enFilterType.FullName, fldItemRef.FullName), new Filter(enFilterType.IncludeRetElement, "ListID"));
            fldlineItemType = onItem.ObjectType();
        }
        // Set only when parsing completes, never on an early return.
        this.Initialized = true;
    }

    /// <summary>
    /// addIt picks the Add or Mod element names. Elements are appended in the order written here,
    /// so moving a call changes their order in the request.
    /// </summary>
    internal void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmDetailNode)
    {
        string line;

        string group;
        if (addIt)
        {
            group = "PurchaseOrderLineGroupAdd";
            line = "PurchaseOrderLineAdd";
        }
        else
        {
            group = "PurchaseOrderLineGroupMod";
            line = "PurchaseOrderLineMod";
        }

        if (this.fldIsGroup)
        {
            XmlElement xelmGroupAdd;
            xelmGroupAdd = xdocRequest.CreateElement(group);
            xelmDetailNode.AppendChild(xelmGroupAdd);

            if (!addIt)
            {
                // On modify, an empty ID becomes "-1" on the object before TxnLineID is written.
                if (ID.Equals(""))
                {
                    this.SetID("-1");
                }
                localSession.AppendRequest(xdocRequest, xelmGroupAdd, "TxnLineID", this.ID);
            }

            Session.AppendRequest(xdocRequest, xelmGroupAdd, "ItemGroupRef", this.fldItemRef);

            // A group with zero quantity is stored as 1 before it is written into the group
            // element.
            if (this.Quantity == 0)
            {
                // The object keeps Quantity 1 afterwards, so a later DetailRow reports 1 for that
                // group.
                this.Quantity = 1;
            }
            localSession.AppendRequest(xdocRequest, xelmGroupAdd, "Quantity", CCRQConvert.Quantity(this.Quantity));

            if (this.AllowAddDataExt)
            {
                // Data extensions are written only into add requests, only with AllowAddDataExt
                // on, and only for non-blank values, such as those recorded by addFieldLocal.
                if (addIt)
                {
                    /*Qty 4.0*/
                    if (this.dataExtensions != null && this.dataExtensions.Count > 0)
                    {
                        /*End Qty 4.0*/
                        foreach (DataExtTransaction newPair in this.dataExtensions)
                        {
                            if (!DALROTIXConvert.IsBlank(newPair.ExtFieldValue))
                            {
                                XmlElement xelmDataExt = xdocRequest.CreateElement("DataExt");
                                xelmGroupAdd.AppendChild(xelmDataExt);
                                localSession.AppendRequest(xdocRequest, xelmDataExt, "OwnerID", newPair.ID);
                                localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtName", newPair.FullName);
                                localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtValue", newPair.ExtFieldValue);
                            }
                        }
                    } //qty 4.0
                }
            }


            if (!addIt && GroupLines != null && GroupLines.Count > 0)
            {
                // Nested lines are written only on modify. Each goes inside this group's element
                // through the same method with the same addIt.
                foreach (PurchaseOrderDetailOldForm newLine in GroupLines)
                {
                    newLine.AddOrUpdate(addIt, xdocRequest, xelmGroupAdd);
                }

            }


        }
        else
        {
            XmlElement xelmPOLineAdd;
            xelmPOLineAdd = xdocRequest.CreateElement(line);
            xelmDetailNode.AppendChild(xelmPOLineAdd);

            if (!addIt)
            {
                if (ID.Equals(""))
                {
                    this.SetID("-1");
                }
                localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "TxnLineID", this.ID);
            }


            // For a Comment line only Desc, plus TxnLineID on modify, is written; every other
            // element below is skipped.
            if (LineItemType != enObjectType.Comment)
            {
                Session.AppendRequest(xdocRequest, xelmPOLineAdd, "ItemRef", this.fldItemRef);
            }

            if (LineItemType != enObjectType.Comment && localSession.SupportedVersionNo >= 7.0)
            {
                localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "ManufacturerPartNumber", this.ManufacturerPartNumber);
            }

            localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Desc", this.Description);

            if (LineItemType != enObjectType.Comment)
            {
                // Quantity is sent only when Item.QtyUpdate accepts the parsed line type.
                if (Item.QtyUpdate(fldlineItemType))
                {
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Quantity", CCRQConvert.Quantity(this.Quantity));
                }

                /* v7.0 new tags*/
                if (localSession.SupportedVersionNo >= 7.0 && !DALROTIXConvert.IsBlank(fldUnitOfMeasure))
                {
                    // UnitOfMeasure needs version 7.0 and a non-blank unit. The set override
                    // follows whenever the set is not null, on both add and modify.
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "UnitOfMeasure", this.UnitOfMeasure);
                    if (fldUOMSet != null)
                    {
                        Session.AppendRequest(xdocRequest, xelmPOLineAdd, "OverrideUOMSetRef", fldUOMSet);
                    }
                }
                /*end v7.0 new tags*/

                if (LineItemType != enObjectType.Subtotal)
                {
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Rate", CCRQConvert.Price(this.Rate));
                }
                // ClassRef, CustomerRef and ServiceDate are appended without a null check. The
                // empty references that Clear creates are still passed to AppendRequest.
                Session.AppendRequest(xdocRequest, xelmPOLineAdd, "ClassRef", this.fldClass);

                // Rate and Amount are both omitted only for Subtotal lines.
                if (LineItemType != enObjectType.Subtotal)
                {
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Amount", CCRQConvert.Amount(this.Amount));
                }
                Session.AppendRequest(xdocRequest, xelmPOLineAdd, "CustomerRef", this.fldCustomer);
                Session.AppendRequest(xdocRequest, xelmPOLineAdd, "ServiceDate", this.fldServiceDate);
                if (!addIt)
                {
                    // IsManuallyClosed is sent only on modify.
                    Session.AppendRequest(xdocRequest, xelmPOLineAdd, "IsManuallyClosed", this.fldIsManuallyClosed);
                }

                // Other1 and Other2 need a supported version of 6.0 or higher.
                if (this.localSession.SupportedVersionNo >= 6.0)
                {
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Other1", this.fldOther1);
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Other2", this.fldOther2);
                }

                if (AllowAddDataExt)
                {
                    if (addIt)
                    {
                        /*Qty 4.0*/
                        if (this.dataExtensions != null && this.dataExtensions.Count > 0)
                        {
                            /*End Qty 4.0*/
                            foreach (DataExtTransaction newPair in this.dataExtensions)
                            {
                                if (!DALROTIXConvert.IsBlank(newPair.ExtFieldValue))
                                {
                                    XmlElement xelmDataExt = xdocRequest.CreateElement("DataExt");
                                    xelmPOLineAdd.AppendChild(xelmDataExt);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt, "OwnerID", newPair.ID);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtName", newPair.FullName);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtValue", newPair.ExtFieldValue);
                                }
                            }
                        } //qty 4.0
                    }
                }
            }
        }
    }

    public override string ClassName() { return "PurchaseOrderDetailOldForm"; }

    public override enQBProduct QBProductRequired()
    {
        return enQBProduct.Pro;
    }

    /// <summary>
    /// Override for nonstandard fields.  Does nothing in base class
    /// </summary>
    /// <param name="inParmlet">The current Parmlet</param>
    /// <param name="inValue">The value to be stored</param>
    public void addFieldLocal(ParmletQValue inParmlet, string inValue)
    {

        // only add it if it was actually in the XML.
        if (DALROTIXConvert.IsBlank(inValue))
        {
            return;
        }
        QuickFieldMap thisMap = inParmlet.mapClassification();


        DataExtTransaction newExtension = new DataExtTransaction();

        newExtension.SetName(thisMap.ExternalName);
        newExtension.SetID(thisMap.Guid.ToString());

        newExtension.ExtFieldType = thisMap.FieldType;
        newExtension.transactionType = enObjectType.PurchaseOrderDetail;
        // OrderID and ID are copied at this moment, so call this only after the line's IDs are
        // known.
        newExtension.parentTransactionID = this.OrderID;
        newExtension.transactionID = this.ID;
        newExtension.ExtFieldValue = inValue;

        if (dataExtensions == null)
        {
            // The list is created on first use if no collection exists yet.
            dataExtensions = new ArrayList();
        }
        dataExtensions.Add(newExtension);
    }

    /// <summary>
    /// Override for nonstandard fields.  Does nothing in base class
    /// </summary>
    /// <param name="theField">The field that needs updated</param>
    /// <param name="Value">The value of the field.</param>
    /// <param name="message">Return error messages.</param>
    /// <returns>True if the field was updated</returns>
    public override bool updateField(QuickFieldMap theField, string Value, out string message)
    {
        // Delegates to updateFieldTransaction, which identifies the value by the
        // PurchaseOrderDetail type, the parent OrderID and this line's ID.
        return updateFieldTransaction(theField, enObjectType.PurchaseOrderDetail, this.OrderID, this.ID, Value, out message);
    }

    /// <summary>
    /// Works like the QuickFieldMap overload after mapping the parmlet through mapClassification.
    /// </summary>
    public bool updateField(ParmletQValue inParmlet, string Value, out string message)
    {
        QuickFieldMap theField = inParmlet.mapClassification();
        return updateFieldTransaction(theField, enObjectType.PurchaseOrderDetail, this.OrderID, this.ID, Value, out message);
    }

    public virtual DALROTIXQuickPurchaseOrder.DetailDataRow DetailRow(DALROTIXQuickPurchaseOrder dsOrder, int loop)
    {
        // Creates a new row from dsOrder.DetailData, which this method does not add to the table;
        // loop becomes the row's Index.
        DALROTIXQuickPurchaseOrder.DetailDataRow estRow = dsOrder.DetailData.NewDetailDataRow();
        try
        {
            estRow.Index = loop;
            estRow.OrderID = this.OrderID;
            estRow.TxnID = this.ID;
            estRow.ItemRef = this.ItemRefName;
            estRow.ManufacturerPartNumber = this.ManufacturerPartNumber;
            estRow.Description = this.Description;
            estRow.Quantity = this.Quantity;
            estRow.UnitOfMeasure = this.UnitOfMeasure;
            estRow.UOMSet = this.UOMSet;
            estRow.Rate = this.Rate;
            estRow.Class = this.fldClass.FullName;
            estRow.Amount = this.Amount;
            estRow.Customer = this.fldCustomer.FullName;
            estRow.ServiceDate = this.fldServiceDate;
            estRow.QtyReceived = this.fldReceivedQuantity;
            estRow.IsManuallyClosed = this.fldIsManuallyClosed;
            estRow.ItemType = this.fldlineItemType.ToString();
            /*v6.0*/
            estRow.Other1 = this.fldOther1;
            estRow.Other2 = this.fldOther2;

            // Custom values are copied only for Detail maps, into the column named by OptionValue.
            // A failing map is skipped silently so that the others still copy.
            ParmletQValue[] customFieldMaps = this.GetCustomFieldMaps();
            if (customFieldMaps != null)
            {
                foreach (ParmletQValue thisMap in customFieldMaps)
                {
                    try
                    {
                        if (thisMap.OptionType == enQParmUserType.Detail)
                        {
                            string value = this.getField(thisMap.mapClassification());
                            estRow[thisMap.OptionValue] = value;
                        }
                    }
                    catch (Exception) { }
                }
            }

        }
        catch (Exception err)
        {
            // An exception among the fixed assignments stops the remaining ones, but the partly
            // filled row is still returned.
            DALROTIXInfo.CurrentLogger.logError(err.Message);
        }
        return estRow;
    }

    /// <summary>
    /// This static method allows for future expansion in future versions
    /// </summary>
    /// <param name="labelName">The quantity label name</param>
    public static void EnableLabelQuantity(string labelName)
    {
        // Static, so the label is shared by every instance at once.
        PurchaseOrderDetailOldForm.defLabelQuantity = labelName;

    }
}
