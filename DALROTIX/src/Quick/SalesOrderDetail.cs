/*
 * Models one line, or one line group, of a sales order. The XML constructor accepts only
 * SalesOrderLineRet and SalesOrderLineGroupRet nodes. TransferIn lets the OrderDetail base read
 * the common fields, marks groups, and derives QuantityToPick and QuantityBackOrder from the
 * ordered, invoiced and on-hand quantities. TransferInRest reads the invoiced quantity, the closed
 * flag, and a group's nested lines into GroupLines. AddOrUpdate writes the line into a request
 * built by SalesOrder.AddOrUpdate, as either a group element or a plain line element. There is no
 * list query for these lines; they are reached only through their order.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using DevExpress.Data.Filtering;

namespace DALROTIX.Quick
{
    public class SalesOrderDetail : OrderDetail
    {

        // Constructors ////////////////////////////////////////////////////////////

        // Constructor also clears

        public SalesOrderDetail(Session inSession)
            : base(inSession)
        {
            Clear();
        }

        // This constructor transfers from an invoice detail row
        public SalesOrderDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession)
            : base(workRow, ratetype, inSession)
        {
        }

        /// <summary>
        /// masterInvoiceID is stored as OrderID, which ties the new line to its sales order and is
        /// later used by updateField.
        /// </summary>
        public SalesOrderDetail(String masterInvoiceID, Session inSession)
            : base(inSession)
        {
            Clear();
            OrderID = masterInvoiceID;
        }

        internal SalesOrderDetail(String masterSalesOrderID, XmlNode inData, Session inSession)
            : base(inSession)
        {

            Clear();
            OrderID = masterSalesOrderID;

            // A null node, or one with any other name, leaves a cleared line with only OrderID
            // set.
            if (inData == null)
            {
                return;
            }
            if (!inData.Name.Equals("SalesOrderLineRet") && !inData.Name.Equals("SalesOrderLineGroupRet"))
            {
                return;
            }
            TransferIn(inData, masterSalesOrderID);
        }

        // Public methods //////////////////////////////////////////////////////////

        public override string ClassName()
        {
            return "SalesOrderDetail";
        }

        // test to see if the current version QuickBooks can access this
        public override bool PassMinLevel() { return CurrentSession.VersionTest(MinLevel()); }
        // the minimum level at which this object (for all methods that use it) can be accessed
        public static double MinLevel() { return 1.0; }


        protected override string QueryRequest() { return "Rq"; }
        protected override string QueryResponse() { return "Rs"; }

        public override enObjectType ObjectType()
        {
            return enObjectType.SalesOrderDetail;
        }

        // An object won't have a public query method for the purpose of a list,
        // unless the user can instantly tell the difference between objects
        protected override XmlNodeList Query(
            params Filter[] inFilter)
        {
            // Always returns null: lines are read as part of their sales order, not queried on
            // their own.
            return null;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        /// <summary>
        /// This one-argument overload does nothing; loading goes through the overload that also
        /// takes the order ID.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            // Purposely does nothing
        }

        protected override void TransferIn(XmlNode inData, String masterSalesOrderID)
        {
            // GroupLines is reset before the checks, so even a rejected node leaves an empty,
            // non-null list.
            GroupLines = new ArrayList();


            if (inData == null)
            {
                return;
            }
            if (!inData.Name.Equals("SalesOrderLineRet") && !inData.Name.Equals("SalesOrderLineGroupRet"))
            {
                return;
            }


            base.TransferIn(inData, masterSalesOrderID);

            if (inData.Name.Equals("SalesOrderLineGroupRet"))
            {
                // Groups are marked so that AddOrUpdate writes a group element instead of a line
                // element.
                fldIsGroup = true;
            }

            // Example: ordered 10, invoiced 4 and on hand 3 give 3 to pick.
            QuantityToPick = PickCalculation(Quantity, QuantityInvoiced, QuantityOnHand);

            // Back order is ordered minus invoiced, floored at zero: 10 ordered with 4 invoiced
            // gives 6, and 5 ordered with 7 invoiced gives 0.
            QuantityBackOrder = this.Quantity - this.QuantityInvoiced;
            if (QuantityBackOrder < 0)
            {
                QuantityBackOrder = 0;
            }
        }

        // static methods and properties ////////////////////////////////////////

        static protected double PickCalculation(double ordered, double invoiced, double onhand)
        {
            // Negative inputs count as zero. The remaining quantity (ordered minus invoiced,
            // floored at zero) is then capped by what is on hand. Ordered 10, invoiced 4, on hand
            // 3 leaves 6 remaining and returns 3; on hand -2 returns 0.
            if (ordered < 0.0)
            {
                ordered = 0.0;
            }
            if (invoiced < 0.0)
            {
                invoiced = 0.0;
            }
            if (onhand < 0.0)
            {
                onhand = 0.0;
            }

            double working = ordered - invoiced;
            if (working < 0.0)
            {
                working = 0.0;
            }
            if (working < onhand)
            {
                return working;
            }
            else
            {
                return onhand;
            }
        }


        protected override void TransferInRest(XmlNode xnodeDetail)
        {
            try
            {
                if (xnodeDetail.Name.Equals("Invoiced"))
                {
                    // double.Parse uses the invariant culture, so a decimal point is read
                    // the same on every locale; a parse error is logged and the field keeps
                    // its previous value.
                    this.QuantityInvoiced = double.Parse(xnodeDetail.InnerText, CultureInfo.InvariantCulture);
                }
                else if (xnodeDetail.Name.Equals("IsManuallyClosed"))
                {
                    if (xnodeDetail.InnerText == "true")
                    {
                        IsManuallyClosed = true;
                    }
                    else
                    {
                        IsManuallyClosed = false;
                    }
                }
                else if (xnodeDetail.Name.Equals("SalesOrderLineRet"))
                {
                    // Inside a group node, each nested SalesOrderLineRet becomes its own detail
                    // with the same OrderID and goes into GroupLines. AddOrUpdate sends these back
                    // under the group on a Mod.
                    SalesOrderDetail group = new SalesOrderDetail(OrderID, xnodeDetail, localSession);
                    GroupLines.Add(group);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as critical and not rethrown.
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
        }

        public override enQBProduct QBProductRequired()
        {
            // this object requires Pro for all operations
            return enQBProduct.Pro;
        }

        public void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
        {
            String CMD; String CMD2;
            // Group and plain lines use different element names, and Add and Mod differ only in
            // the name's suffix.
            if (addIt)
            {
                CMD = "SalesOrderLineGroupAdd"; CMD2 = "SalesOrderLineAdd";
            }
            else
            {
                CMD = "SalesOrderLineGroupMod"; CMD2 = "SalesOrderLineMod";
            }
            if (fldIsGroup)
            {
                // The element is appended to the order node before its own children are added, so
                // it lands after everything already in the order node.
                XmlElement xelmGroupNode = xdocRequest.CreateElement(CMD);
                xelmInvoiceNode.AppendChild(xelmGroupNode);

                if (!addIt)
                {
                    // An empty ID is sent as "-1" on a Mod, so every modified group has a
                    // TxnLineID.
                    if (this.ID == "")
                    {
                        SetID("-1");
                    }
                    localSession.AppendRequest(xdocRequest, xelmGroupNode,
                    "TxnLineID", ID);
                }

                Session.AppendRequest(xdocRequest, xelmGroupNode,
                "ItemGroupRef", this.fldItemRef);

                // A group quantity of 0 is changed to 1 on this object itself before it is
                // written.
                if (Quantity == 0)
                {
                    Quantity = 1;
                }
                Session.AppendRequest(xdocRequest, xelmGroupNode,
                "Quantity", Quantity);



                // Data extensions are written only on Add, and only when the order allowed them.
                // Blank values are skipped; each remaining one becomes a DataExt child holding
                // owner, name and value.
                if (AllowAddDataExt)
                {
                    if (addIt)
                    {
                        if (dataExtensions != null && dataExtensions.Count > 0)
                        {
                            foreach (DataExtTransaction de in dataExtensions)
                            {
                                if (!DALROTIXConvert.IsBlank(de.ExtFieldValue))
                                {
                                    XmlElement xelmDataExt = xdocRequest.CreateElement("DataExt");
                                    xelmGroupNode.AppendChild(xelmDataExt);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt,
                                        "OwnerID", de.ID);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt,
                                        "DataExtName", de.FullName);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt,
                                        "DataExtValue", de.ExtFieldValue);
                                }

                            }
                        }
                    }
                }

                // Nested lines are written under the group only on Mod. On Add, the group is sent
                // with its item reference, quantity and data extensions alone.
                if (!addIt)
                {
                    if (GroupLines != null && GroupLines.Count > 0)
                    {
                        foreach (SalesOrderDetail detail in GroupLines)
                        {
                            detail.AddOrUpdate(addIt, xdocRequest, xelmGroupNode);
                        }
                    }

                }
            }
            else
            {
                XmlElement xelmDetailNode = xdocRequest.CreateElement(CMD2);
                xelmInvoiceNode.AppendChild(xelmDetailNode);

                if (!addIt)
                {
                    // An empty ID is sent as "-1" on a Mod, so every modified line has a
                    // TxnLineID.
                    if (this.ID == "")
                    {
                        SetID("-1");
                    }
                    localSession.AppendRequest(xdocRequest, xelmDetailNode,
                    "TxnLineID", ID);
                }

                // Comment lines skip ItemRef and the whole block below, sending only Desc and any
                // data extensions.
                if (this.LineItemType != enObjectType.Comment)
                {
                    Session.AppendRequest(xdocRequest, xelmDetailNode,
                    "ItemRef", this.fldItemRef);
                }

                localSession.AppendRequest(xdocRequest, xelmDetailNode,
                    "Desc", this.Description);

                if (this.LineItemType != enObjectType.Comment)
                {
                    // Quantity is sent only for item types that Item.QtyUpdate accepts.
                    if (Item.QtyUpdate(this.LineItemType))
                    {
                        localSession.AppendRequest(xdocRequest, xelmDetailNode,
                            "Quantity", CCRQConvert.Quantity(this.Quantity));
                    }

                    // Unit of measure needs version 7.0 or later and a non-blank fldUnitOfMeasure;
                    // the value sent is the UOM property.
                    if (localSession.SupportedVersionNo >= 7.0 && !DALROTIXConvert.IsBlank(this.fldUnitOfMeasure))
                    {
                        localSession.AppendRequest(xdocRequest, xelmDetailNode,
                            "UnitOfMeasure", this.UOM);
                        if (!addIt && this.fldUOMSet != null)
                        {
                            // 8.5 and before it is not possible to determine at runtime whether this field
                            //  needs to be sent with every Mod Rq, with it fails exactly if UOM is not
                            //  included.  If UOM is included, but there is no UOMSet for the Item, it still
                            //  produces a system fault if the field is not included.
                            Session.AppendRequest(xdocRequest, xelmDetailNode,
                                "OverrideUOMSetRef", this.fldUOMSet);
                        }
                    }

                    // Subtotal lines send neither a rate nor an amount.
                    if (this.LineItemType != enObjectType.Subtotal)
                    {
                        // An Amount rate type matches none of the rate branches below, so it adds
                        // no rate element.
                        if (this.LineItemType == enObjectType.SalesTax)
                        {
                            // All Sales Tax details will not compile unless they are the Amount (not Rate) type
                            this.fldRateType = enOrderRate.Amount;
                        }
                        if (this.RateType == enOrderRate.RatePercent)
                        {
                            localSession.AppendRequest(xdocRequest, xelmDetailNode,
                                "RatePercent", CCRQConvert.Percent(this.RatePercent));
                        }
                        else if (this.RateType == enOrderRate.Rate)
                        {
                            // Rate and PriceLevel both send the price as a Rate element.
                            localSession.AppendRequest(xdocRequest, xelmDetailNode,
                                "Rate", CCRQConvert.Price(this.Rate));
                        }
                        else if (this.RateType == enOrderRate.PriceLevel)
                        {
                            localSession.AppendRequest(xdocRequest, xelmDetailNode,
                                "Rate", CCRQConvert.Price(this.Rate));
                        }
                    }
                    if (fldClass != null)
                    {
                        Session.AppendRequest(xdocRequest, xelmDetailNode,
                            "ClassRef", this.fldClass);
                    }
                    if (this.LineItemType != enObjectType.Subtotal)
                    {
                        localSession.AppendRequest(xdocRequest, xelmDetailNode,
                            "Amount", CCRQConvert.Amount(this.Amount));
                    }
                    // Sales tax lines never carry a SalesTaxCodeRef.
                    if (fldSalesTaxCode != null && LineItemType != enObjectType.SalesTax)
                    {
                        Session.AppendRequest(xdocRequest, xelmDetailNode,
                            "SalesTaxCodeRef", this.fldSalesTaxCode);
                    }
                    // Other1 and Other2 are sent only for version 6.0 or later.
                    if (localSession.SupportedVersionNo >= 6.0)
                    {
                        localSession.AppendRequest(xdocRequest, xelmDetailNode,
                            "Other1", this.fldOther1);
                        localSession.AppendRequest(xdocRequest, xelmDetailNode,
                            "Other2", this.fldOther2);
                    }
                }


                if (AllowAddDataExt)
                {
                    if (addIt)
                    {
                        if (dataExtensions != null && dataExtensions.Count > 0)
                        {
                            foreach (DataExtTransaction de in dataExtensions)
                            {
                                if (!DALROTIXConvert.IsBlank(de.ExtFieldValue))
                                {
                                    XmlElement xelmDataExt = xdocRequest.CreateElement("DataExt");
                                    xelmDetailNode.AppendChild(xelmDataExt);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt,
                                        "OwnerID", de.ID);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt,
                                        "DataExtName", de.FullName);
                                    localSession.AppendRequest(xdocRequest, xelmDataExt,
                                        "DataExtValue", de.ExtFieldValue);
                                }

                            }
                        }
                    }
                }

            }

        }

        // Overrides ///////////////////////////////////////////////////////////////

        public override DALROTIXQuickInvoice.DetailDataRow DetailRow(DALROTIXQuickInvoice dsOrder, Int32 loop)
        {
            DALROTIXQuickInvoice.DetailDataRow row = base.DetailRow(dsOrder, loop);

            // With SalesOrder.BOOnly on, the exported quantity becomes the amount not yet
            // invoiced, floored at zero: 10 ordered with 4 invoiced exports 6, and 3 ordered with
            // 5 invoiced exports 0.
            if (SalesOrder.BOOnly)
            {
                row.Quantity = row.Quantity - row.QtyInvoiced;
                if (row.Quantity <= 0.00000)
                {
                    row.Quantity = 0.0;
                }
            }

            return row;
        }

        public override Boolean updateField(QuickFieldMap theField, String Value, out String message)
        {
            // Field updates go through the transaction path for the sales order given by OrderID,
            // using this line's ID.
            return updateFieldTransaction(
                theField, enObjectType.SalesOrder, OrderID, ID, Value, out message);
        }
    }
}
