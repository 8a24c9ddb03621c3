/*
 * Represents one purchase-order line or line group that is read from response XML and written back
 * into add or modify requests. The XML constructor passes a PurchaseOrderLineRet or
 * PurchaseOrderLineGroupRet element to TransferIn. TransferIn resets GroupLines, lets the
 * OrderDetail base parse the shared elements and leaves the remaining ones to TransferInRest.
 * AddOrUpdate appends this line under the caller's detail element; a group writes its header and,
 * on modify, recurses into the lines held in GroupLines. DetailRow copies the parsed values into a
 * typed data row.
 */
namespace DALROTIX.Quick;
using DevExpress.Xpo;
using System.Xml;
using System;
using System.Collections;

/*v6.0*/
public class PurchaseOrderDetail : OrderDetail
{

    /// <summary>
    /// Customer reference of the line, read from CustomerRef and written back by AddOrUpdate only
    /// when it is not null.
    /// </summary>
    protected FullNameListID fldCustomer;
    /// <summary>
    /// Quantity already received, filled only from the ReceivedQuantity element. AddOrUpdate never
    /// writes it, so it only travels from the XML to DetailRow.
    /// </summary>
    protected double fldReceivedQuantity;
    /// <summary>
    /// Closed flag, sent back only in modify requests because AddOrUpdate skips it when adding.
    /// </summary>
    protected bool fldIsManuallyClosed;

    /// <summary>
    /// Static, so a single value is shared by every instance; only EnableLabelQuantity assigns it.
    /// </summary>
    private static string defLabelQuantity = "";

    public PurchaseOrderDetail(Session inSession)
        : base(inSession)
    {
        // Clear resets the line-specific fields after the base constructor has run, which gives a
        // blank line with an empty customer reference.
        Clear();
    }

    public PurchaseOrderDetail(string masterInvoiceID, Session inSession)
        : base(inSession)
    {
        Clear();
        OrderID = masterInvoiceID;
    }

    internal PurchaseOrderDetail(string masterInvoiceID, XmlNode inData, Session inSession)
        : base(inSession)
    {
        // Clear is not called on this path and OrderID is assigned first. A null node, or one with
        // any other element name, therefore leaves only OrderID set and this class's fields at
        // their language defaults (fldCustomer stays null).
        OrderID = masterInvoiceID;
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

    public string Customer
    {
        get { return fldCustomer.FullName; }
        // Replaces the whole reference with a new one built from value, so anything else the
        // previous reference held is discarded.
        set { fldCustomer = new FullNameListID("", value); }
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

    /// <summary>
    /// Runs the base reset first, then the fields this class adds. The customer reference becomes a
    /// new empty object rather than null, so DetailRow can read its FullName.
    /// </summary>
    protected virtual void Clear()
    {
        base.Clear();

        fldIsManuallyClosed = false;
        fldCustomer = new FullNameListID();
        fldReceivedQuantity = 0; // v4.0
        fldIsManuallyClosed = false;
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
    /// Returns null, so a query on a single line produces no node list.
    /// </summary>
    protected override XmlNodeList Query(params Filter[] inFilter)
    {
        return null;
    }

    /// <summary>
    /// This overload takes no action; parsing runs through the overload that also receives the
    /// parent order ID.
    /// </summary>
    protected override void TransferIn(XmlNode inData)
    {
    }

    protected override void TransferIn(XmlNode inData, string parentOrderID)
    {
        // GroupLines is replaced before the node checks. Every call therefore starts with an empty
        // list, even when the node is rejected, and TransferInRest always has a list to add nested
        // lines to.
        this.GroupLines = new ArrayList();
        if (inData == null)
        {
            return;
        }

        if (!inData.Name.Equals("PurchaseOrderLineRet") && !inData.Name.Equals("PurchaseOrderLineGroupRet"))
        {
            return;
        }

        // The base parses the shared line elements. fldIsGroup is set only after the base returns,
        // so nothing in the base parse can reset it for a group node.
        base.TransferIn(inData, parentOrderID);
        if (inData.Name.Equals("PurchaseOrderLineGroupRet"))
        {
            this.fldIsGroup = true;
        }
    }

    /// <summary>
    /// Handles one child element left over from the shared parse. Any exception, such as a
    /// malformed number, is logged and the field keeps its earlier value.
    /// </summary>
    protected override void TransferInRest(XmlNode xnodeRet)
    {
        try
        {
            if (xnodeRet.Name.Equals("ManufacturerPartNumber"))
            {
                this.ManPartNumber = xnodeRet.InnerText;
            }
            else if (xnodeRet.Name.Equals("CustomerRef"))
            {
                this.fldCustomer = new FullNameListID(xnodeRet);
            }
            else if (xnodeRet.Name.Equals("ReceivedQuantity"))
            {
                // Parsed with the invariant culture, so "2.5" reads as 2.5 whatever the machine's
                // locale.
                this.fldReceivedQuantity = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (xnodeRet.Name.Equals("IsManuallyClosed"))
            {
                // The comparison is exact and case-sensitive: only "true" sets the flag, while
                // "True", "1" or an empty element give false.
                if (xnodeRet.InnerText == "true")
                {
                    this.fldIsManuallyClosed = true;
                }
                else
                {
                    this.fldIsManuallyClosed = false;
                }
            }
            /*v3.1 start*/
            else if (xnodeRet.Name.Equals("PurchaseOrderLineRet"))
            {
                // The nested line receives this group's ID as its master ID and parses itself
                // through the same constructor, so groups nest recursively.
                PurchaseOrderDetail newItem = new PurchaseOrderDetail(ID, xnodeRet, localSession);
                GroupLines.Add(newItem);
            }
            /*v3.1 end*/

        }
        catch (Exception err)
        {
            DALROTIXInfo.CurrentLogger.logError(err.Message);
        }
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
                // On modify, an empty ID is replaced by "-1" before TxnLineID is written, and the
                // object keeps that ID afterwards.
                if (ID.Equals(""))
                {
                    this.SetID("-1");
                }
                localSession.AppendRequest(xdocRequest, xelmGroupAdd, "TxnLineID", this.ID);
            }

            Session.AppendRequest(xdocRequest, xelmGroupAdd, "ItemGroupRef", this.fldItemRef);

            // A zero group quantity becomes 1 before it is written to the group element.
            if (this.Quantity == 0)
            {
                // The change is stored on the object, so its Quantity stays 1 after the call and a
                // later DetailRow reports 1.
                this.Quantity = 1;
            }
            localSession.AppendRequest(xdocRequest, xelmGroupAdd, "Quantity", CCRQConvert.Quantity(this.Quantity));

            if (this.AllowAddDataExt)
            {
                // Data extensions go only into add requests, and only those with a non-blank
                // value; a modify request carries none.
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
                    }
                }
            }

            /*v3.1 start*/
            if (!addIt && GroupLines != null && GroupLines.Count > 0)
            {
                // Child lines are written only on modify. Each is nested inside this group's
                // element by calling the same method with the same addIt.
                foreach (PurchaseOrderDetail newLine in GroupLines)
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


            // A Comment line carries no ItemRef, part number, quantity, rate, class, amount,
            // customer or dates; only Desc, plus TxnLineID on modify, is written.
            if (LineItemType != enObjectType.Comment)
            {
                Session.AppendRequest(xdocRequest, xelmPOLineAdd, "ItemRef", this.fldItemRef);
            }

            // The part number is written only when the session's supported version is at least
            // 7.0.
            if (LineItemType != enObjectType.Comment && localSession.SupportedVersionNo >= 7.0)
            {
                localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "ManufacturerPartNumber", this.ManPartNumber);
            }

            localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Desc", this.Description);

            if (LineItemType != enObjectType.Comment)
            {
                // Quantity is written only for item types that Item.QtyUpdate accepts.
                if (Item.QtyUpdate(LineItemType))
                {
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Quantity", CCRQConvert.Quantity(this.Quantity));
                }

                /* v7.0 new tags*/
                if (localSession.SupportedVersionNo >= 7.0 && !DALROTIXConvert.IsBlank(fldUnitOfMeasure))
                {
                    // UnitOfMeasure needs version 7.0 and a non-blank unit. The UOM set override
                    // is added only on modify, and only when a set is present.
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "UnitOfMeasure", this.UOM);
                    if (!addIt && fldUOMSet != null)
                    {
                        Session.AppendRequest(xdocRequest, xelmPOLineAdd, "OverrideUOMSetRef", fldUOMSet);
                    }
                }
                /*end v7.0 new tags*/

                if (LineItemType != enObjectType.Subtotal)
                {
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Rate", CCRQConvert.Price(this.Rate));
                }

                if (fldClass != null)
                {
                    Session.AppendRequest(xdocRequest, xelmPOLineAdd, "ClassRef", this.fldClass);
                }

                // Amount is omitted for Subtotal lines and whenever recalcAmount is true; Rate, by
                // contrast, is omitted only for Subtotal lines.
                if (LineItemType != enObjectType.Subtotal && !recalcAmount)
                {
                    localSession.AppendRequest(xdocRequest, xelmPOLineAdd, "Amount", CCRQConvert.Amount(this.Amount));
                }

                if (fldCustomer != null)
                {
                    Session.AppendRequest(xdocRequest, xelmPOLineAdd, "CustomerRef", this.fldCustomer);
                }
                Session.AppendRequest(xdocRequest, xelmPOLineAdd, "ServiceDate", this.ServiceDate);
                if (!addIt)
                {
                    Session.AppendRequest(xdocRequest, xelmPOLineAdd, "IsManuallyClosed", this.fldIsManuallyClosed);
                }

                /*v6.0*/
                if (this.localSession.SupportedVersionNo >= 6.0)
                {
                    // Other1 and Other2 need a supported version of 6.0 or higher.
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
                        } //Qty 4.0
                    }
                }
            }
        }
    }

    public override string ClassName() { return "PurchaseOrderDetail"; }

    public override enQBProduct QBProductRequired()
    {
        return enQBProduct.Pro;
    }

    /// <summary>
    /// Fills a new row created from dsOrder.DetailData, which this method does not add to the
    /// table; loop is stored as the row's Index.
    /// </summary>
    public virtual DALROTIXQuickPurchaseOrder.DetailDataRow DetailRow(DALROTIXQuickPurchaseOrder dsOrder, int loop)
    {
        DALROTIXQuickPurchaseOrder.DetailDataRow estRow = dsOrder.DetailData.NewDetailDataRow();
        try
        {
            estRow.Index = loop;
            estRow.OrderID = this.OrderID;
            estRow.TxnID = this.ID;
            estRow.ItemRef = this.ItemRefName;
            estRow.ManufacturerPartNumber = this.ManPartNumber;
            estRow.Description = this.Description;
            estRow.Quantity = this.Quantity;
            estRow.UnitOfMeasure = this.UOM;
            estRow.UOMSet = this.UOMSet;
            estRow.Rate = this.Rate;
            estRow.Class = this.fldClass.FullName;
            estRow.Amount = this.Amount;
            estRow.Customer = this.fldCustomer.FullName;
            estRow.ServiceDate = this.ServiceDate;
            estRow.QtyReceived = this.fldReceivedQuantity;
            estRow.IsManuallyClosed = this.fldIsManuallyClosed;
            estRow.ItemType = this.LineItemType.ToString();
            /*v6.0*/
            estRow.Other1 = this.fldOther1;
            estRow.Other2 = this.fldOther2;

            // Custom values are copied only for Detail maps, into the column named by OptionValue.
            // A failing map is skipped silently so that the rest still copy.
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
            // An exception in the fixed assignments stops the remaining columns from being filled,
            // but the partly filled row is still returned.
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
        PurchaseOrderDetail.defLabelQuantity = labelName;
    }
}
