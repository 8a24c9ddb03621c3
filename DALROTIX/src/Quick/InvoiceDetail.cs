/*
 * Models one invoice line. Invoice.TransferInRest builds one from each InvoiceLineRet or
 * InvoiceLineGroupRet node through the internal constructor, and a group line collects its nested
 * InvoiceLineRet children in GroupLines. To write changes, Invoice.AddOrUpdateDetails calls
 * AddOrUpdate on each line, which appends an Add or Mod element under the invoice's request
 * element. OrderID holds the parent invoice's ID for every line, and fldIsGroup picks the element
 * shape that AddOrUpdate writes.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
{
    public class InvoiceDetail : OrderDetail
    {
        #region Properties
        public override string ClassName()
        {
            return "InvoiceDetail";
        }
        #endregion
        #region Constructors
        public InvoiceDetail(Session inSession)
            : base(inSession)
        {
            Clear();
        }
        /// <summary>
        /// Builds the line from a detail row of the invoice dataset with the given rate type;
        /// unlike the other public constructors it does not call Clear.
        /// </summary>
        public InvoiceDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession) : base(workRow, ratetype, inSession) { }

        public InvoiceDetail(string masterInvoiceID, Session inSession) : base(inSession)
        {
            Clear();
            // Set after Clear so the reset cannot wipe it; Invoice.NewComment and
            // Invoice.SalesTaxRow create lines this way, tied to the invoice's ID.
            OrderID = masterInvoiceID;
        }
        /// <summary>
        /// Does this object require QuickBooks Pro?  For those functions that QB Basic
        /// cannot run, this function will test the current session and throw an exception
        /// with an appropriate message if the session is not an active Pro session.
        /// </summary>
        /// <returns></returns>
        public override enQBProduct QBProductRequired() { return enQBProduct.Pro; }
        /// <summary>
        /// Does current version in localSession pass the minimum version level required?
        /// </summary>
        /// <returns>True if pass; false if not</returns>
        public override bool PassMinLevel() { return CurrentSession.VersionTest(InvoiceDetail.MinLevel()); }
        /// <summary>
        /// Return the minimum level of QuickBooks needed for this type of request/update.
        /// </summary>
        /// <returns>Minimum feature level</returns>
        public static double MinLevel() { return 1.0; }

        /// <summary>
        /// Used both by Invoice.TransferInRest and by TransferInRest here for nested lines, so
        /// every child line gets the same OrderID as its parent.
        /// </summary>
        internal InvoiceDetail(string masterInvoiceID, XmlNode inData, Session inSession)
            : base(inSession)
        {
            OrderID = masterInvoiceID;
            // A null node or any other element name leaves only OrderID set; nothing is read.
            if (inData == null)
            {
                return;
            }
            if (!inData.Name.Equals("InvoiceLineRet") && !inData.Name.Equals("InvoiceLineGroupRet"))
            {
                return;
            }
            TransferIn(inData, masterInvoiceID);
        }
        /// <summary>
        /// Clear all property values.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
        }
        #endregion
        /// <summary>
        /// Query returns null, so lines are never queried alone and arrive only inside their
        /// invoice's response.
        /// </summary>
        protected override string QueryRequest() { return "Rq"; }
        protected override string QueryResponse() { return "Rs"; }

        public override enObjectType ObjectType() { return enObjectType.InvoiceDetail; }
        protected override enObjectClass ObjectClass() { return enObjectClass.Transaction; }
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return null;
        }

        /// <summary>
        /// Transfer the data values to the properties of the object.
        /// </summary>
        /// <param name="inData">XmlNode containing the record's data</param>
        protected override void TransferIn(XmlNode inData)
        {
        }
        /// <summary>
        /// Create an Invoice detail object to represent the XML node
        /// specified.
        /// </summary>
        /// <param name="inData">XmlNode to populate with values</param>
        protected override void TransferIn(XmlNode inData, String masterInvoiceID)
        {
            // Reset before the guards, so even a null or rejected node leaves an empty list, and
            // reading a line again does not pile up children from the last read.
            GroupLines = new System.Collections.ArrayList();
            if (inData == null)
            {
                return;
            }
            if (!inData.Name.Equals("InvoiceLineRet") && !inData.Name.Equals("InvoiceLineGroupRet"))
            {
                return;
            }
            base.TransferIn(inData, masterInvoiceID);
            // Set again after the base call so the master ID passed in is the value left on the
            // line.
            OrderID = masterInvoiceID;
            if (inData.Name.Equals("InvoiceLineGroupRet"))
            {
                // AddOrUpdate reads this flag to write an InvoiceLineGroupAdd or
                // InvoiceLineGroupMod element instead of a plain line.
                fldIsGroup = true;
            }
        }
        protected override void TransferInRest(XmlNode xnodeRet)
        {
            try
            {
                // Only InvoiceLineRet children are kept; any other child name is ignored here. A
                // child that fails to build is logged and dropped, and later children are still
                // read.
                if (xnodeRet.Name.Equals("InvoiceLineRet"))
                {
                    InvoiceDetail gl = new InvoiceDetail(OrderID, xnodeRet, localSession);
                    GroupLines.Add(gl);
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        /// <summary>
        /// Internal function to call when adding/updating an invoice.
        /// </summary>
        /// <param name="addIt">True if adding, false if updating</param>
        /// <param name="xdocRequest">The XmlDocument</param>
        /// <param name="xelmInvoiceNode">The node in which to add these values</param>
        internal void AddOrUpdate(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
        {
            String grpElmtName;
            String elmtName;
            // Adding writes the Add element names, updating writes the Mod names; the same flag is
            // passed down to child lines.
            if (addIt)
            {
                grpElmtName = "InvoiceLineGroupAdd";
                elmtName = "InvoiceLineAdd";
            }
            else
            {
                grpElmtName = "InvoiceLineGroupMod";
                elmtName = "InvoiceLineMod";
            }
            XmlElement xelmNext;
            if (fldIsGroup)
            {
                xelmNext = xdocRequest.CreateElement(grpElmtName);
                xelmInvoiceNode.AppendChild(xelmNext);
                if (!addIt)
                {
                    // On update a line without an ID is sent with TxnLineID "-1", which a qbXML
                    // Mod request reads as a new line; Invoice.SortDetails sets "-1" on every line
                    // for the same reason.
                    if (this.ID == "")
                    {
                        this.SetID("-1");
                    }
                    localSession.AppendRequest(xdocRequest, xelmNext, "TxnLineID", this.ID);
                }
                Session.AppendRequest(xdocRequest, xelmNext, "ItemGroupRef", this.fldItemRef);
                // A group quantity of 0 is changed to 1 on the object itself, so after the call
                // Quantity reads 1.0, not 0.
                if (Quantity == 0)
                {
                    Quantity = 1.0;
                }
                Session.AppendRequest(xdocRequest, xelmNext, "Quantity", this.Quantity);

                if (AllowAddDataExt)
                {
                    // Data extensions go out only on add, and only those with a non-blank value;
                    // each gets its own DataExt element under this line.
                    if (addIt && this.dataExtensions != null && this.dataExtensions.Count > 0)
                    {
                        foreach (DataExtTransaction de in this.dataExtensions)
                        {
                            if (!DALROTIXConvert.IsBlank(de.ExtFieldValue))
                            {
                                //            <DataExt>?
                                //               <OwnerID>?               <!-- optional -->
                                //               <DataExtName>?            <!-- required -->
                                //               <DataExtValue>?          <!-- required --> <!-- one or more -->
                                //            </DataExt>?
                                XmlElement xelemGroupLine = xdocRequest.CreateElement("DataExt");
                                xelmNext.AppendChild(xelemGroupLine);
                                localSession.AppendRequest(xdocRequest, xelemGroupLine, "OwnerID", de.ID);
                                localSession.AppendRequest(xdocRequest, xelemGroupLine, "DataExtName", de.FullName);
                                localSession.AppendRequest(xdocRequest, xelemGroupLine, "DataExtValue", de.ExtFieldValue);
                            }
                        }
                    }
                }

                // Child lines of a group are written only on update; an added group sends just its
                // ItemGroupRef, quantity and data extensions.
                if (!addIt && this.GroupLines != null && this.GroupLines.Count > 0)
                {
                    foreach (InvoiceDetail id in this.GroupLines)
                    {
                        id.AddOrUpdate(addIt, xdocRequest, xelmNext);
                    }
                }
            }
            else
            {
                xelmNext = xdocRequest.CreateElement(elmtName);
                xelmInvoiceNode.AppendChild(xelmNext);
                if (!addIt)
                {
                    if (this.ID == "")
                    {
                        this.SetID("-1");
                    }
                    localSession.AppendRequest(xdocRequest, xelmNext, "TxnLineID", this.ID);
                }
                // Comment lines send no ItemRef, only Desc, and skip every field inside the second
                // comment check.
                if (LineItemType != enObjectType.Comment)
                {
                    Session.AppendRequest(xdocRequest, xelmNext, "ItemRef", this.fldItemRef);
                }
                localSession.AppendRequest(xdocRequest, xelmNext, "Desc", this.Description);
                if (LineItemType != enObjectType.Comment)
                {
                    // Item.QtyUpdate decides from the line type whether a quantity is sent at all.
                    if (Item.QtyUpdate(LineItemType))
                    {
                        localSession.AppendRequest(xdocRequest, xelmNext, "Quantity", CCRQConvert.Quantity(this.Quantity));
                    }
                    if (LineItemType != enObjectType.Subtotal)
                    {
                        // Forcing the Amount rate type means none of the rate branches below
                        // match, so a sales tax line sends no Rate or RatePercent.
                        if (LineItemType == enObjectType.SalesTax)
                        {
                            // sales tax items do not have rate (even though it is Rate in latest)
                            fldRateType = enOrderRate.Amount;
                        }
                        if (LineItemType == enObjectType.SalesTax)
                        {
                            // sales tax items do not have rate (even though it is Rate in latest)
                            fldRateType = enOrderRate.Amount;
                        }
                        if (RateType == enOrderRate.RatePercent)
                        {
                            localSession.AppendRequest(xdocRequest, xelmNext, "RatePercent", CCRQConvert.Percent(this.RatePercent));
                        }
                        else if (RateType == enOrderRate.Rate)
                        {
                            localSession.AppendRequest(xdocRequest, xelmNext, "Rate", CCRQConvert.Price(this.Rate));
                        }
                        else if (RateType == enOrderRate.PriceLevel)
                        {
                            // A price level line is sent as a plain Rate; a line whose rate type
                            // is Amount sends neither Rate nor RatePercent.
                            localSession.AppendRequest(xdocRequest, xelmNext, "Rate", CCRQConvert.Price(this.Rate));
                        }
                    }
                    if (fldClass != null)
                    {
                        Session.AppendRequest(xdocRequest, xelmNext, "ClassRef", this.fldClass);
                    }
                    // A line given only a rate sends no amount, so QuickBooks works it out from the
                    // quantity and rate instead of taking 0.
                    if (LineItemType != enObjectType.Subtotal && !(RateType == enOrderRate.Rate && this.Amount == 0))
                    {
                        // For example, Rate type with Amount 0 skips this element, while Amount
                        // type with Amount 0 still sends an amount of 0.
                        localSession.AppendRequest(xdocRequest, xelmNext, "Amount", CCRQConvert.Amount(this.Amount));
                    }
                    Session.AppendRequest(xdocRequest, xelmNext, "ServiceDate", this.ServiceDate);
                    // A sales tax line never carries a SalesTaxCodeRef, even when one is set.
                    if ((fldSalesTaxCode != null) && (LineItemType != enObjectType.SalesTax))
                    {
                        Session.AppendRequest(xdocRequest, xelmNext, "SalesTaxCodeRef", this.fldSalesTaxCode);
                    }
                    // Other1 and Other2 are sent only when the session supports version 6.0 or
                    // above.
                    if (localSession.SupportedVersionNo >= 6.0)
                    {
                        localSession.AppendRequest(xdocRequest, xelmNext, "Other1", this.fldOther1);
                        localSession.AppendRequest(xdocRequest, xelmNext, "Other2", this.fldOther2);
                    }
                }
                // This block sits outside the comment checks, so comment lines also send their
                // data extensions when adding.
                if (AllowAddDataExt)
                {
                    if (addIt && this.dataExtensions != null && this.dataExtensions.Count > 0)
                    {
                        foreach (DataExtTransaction de in this.dataExtensions)
                        {
                            if (!DALROTIXConvert.IsBlank(de.ExtFieldValue))
                            {
                                //            <DataExt>?
                                //               <OwnerID>?               <!-- optional -->
                                //               <DataExtName>?            <!-- required -->
                                //               <DataExtValue>?          <!-- required --> <!-- one or more -->
                                //            </DataExt>?
                                XmlElement xelemGroupLine = xdocRequest.CreateElement("DataExt");
                                xelmNext.AppendChild(xelemGroupLine);
                                localSession.AppendRequest(xdocRequest, xelemGroupLine, "OwnerID", de.ID);
                                localSession.AppendRequest(xdocRequest, xelemGroupLine, "DataExtName", de.FullName);
                                localSession.AppendRequest(xdocRequest, xelemGroupLine, "DataExtValue", de.ExtFieldValue);
                            }
                        }
                    }
                }
            }
        }
        public override bool updateField(QuickFieldMap theField, string Value, out string message)
        {
            // Field updates go through the transaction path typed as Invoice, keyed by both the
            // parent invoice ID and this line's ID.
            return updateFieldTransaction(theField, enObjectType.Invoice, OrderID, ID, Value, out message);
        }

    }
}
