using System;
using System.Collections.Generic;
using System.Xml;
namespace DALROTIX.Quick
{
    public class Invoice : Order
    {
        #region Internal variables
        protected double fldBalanceRemaining; // .00  Read-only
        private List<string> fldLinkToSO;
        #endregion
        #region Constructors
        public Invoice(Session inSession)
            : base(inSession)
        {
            Clear();
        }

        /// <summary>
        /// Create an Invoice object to represent the XML node specified.
        /// </summary>
        /// <param name="inData">XMLNode to populate with values</param>
        private Invoice(XmlNode inData, Session inSession)
            : base(inSession)
        {
            TransferIn(inData);
        }

        #region Static (global) variables
        static Invoice()
        {
            CalculateBO = false;
        }
        /// <summary>
        /// If true, calculate the quantity ordered, invoiced, and backordered based on the linked Sales Order and the quantity on this invoice.  False is set in the static constructor because it causes problems with performance and with setting the qty on the invoice
        /// </summary>
        public static bool CalculateBO { get; set; }

        #endregion Static

        public override string ClassName() { return "Invoice"; }
        protected override string QueryRequest() { return "InvoiceQueryRq"; }
        protected override string QueryResponse() { return "InvoiceQueryRs"; }

        public override enObjectType ObjectType() { return enObjectType.Invoice; }
        protected override enObjectClass ObjectClass() { return enObjectClass.Transaction; }
        /// <summary>
        /// Does this object require QuickBooks Pro?  For those functions that QB Basic
        /// cannot run, this function will test the current session and throw an exception
        /// with an appropriate message if the session is not an active Pro session.
        /// </summary>
        /// <returns></returns>
        public override enQBProduct QBProductRequired() { return enQBProduct.Pro; }

        /// <summary>
        /// Transfer the data values to the properties of the object.
        /// </summary>
        /// <param name="inData">XmlNode containing the record's data</param>
        protected override void TransferIn(XmlNode inData)
        {
            // A node with a different element name is ignored and the object keeps its current
            // values. A null node still goes on to the base class.
            if ((inData != null) && !inData.Name.Equals("InvoiceRet"))
            {
                return;
            }
            base.TransferIn(inData);
            // Backorder figures are copied only when CalculateBO is set and the invoice links to
            // at least one sales order, and only the first linked order is read. Each invoice
            // costs one more query, which is why the flag is off by default.
            if ((CalculateBO) && (LinkedSalesOrderList != null) && (LinkedSalesOrderList.Count > 0))
            {
                LinkedSalesOrder = new SalesOrder(localSession);
                // The sales order is fetched with its line items, because the copy below pairs
                // lines by position. If the order is not found, LinkedSalesOrder is set back to
                // null.
                if (LinkedSalesOrder.Find(new Filter(enFilterType.TxnID, LinkedSalesOrderList[0].TxnID),
                    new Filter(enFilterType.IncludeLineItems)))
                {
                    //If you get an index out of range just cancel
                    try
                    {
                        if (detailLines != null && detailLines.Count > 0)
                        {
                            // Invoice line N is paired with sales order line N by index alone. If
                            // the invoice has more lines than the order, the index throws, and the
                            // catch stops the copy where it is, so earlier lines keep the copied
                            // values. A line that is not an InvoiceDetail gives null from the cast
                            // and also ends the copy.
                            for (int inv = 0; inv < detailLines.Count; inv++)
                            {
                                InvoiceDetail invLineItem = detailLines[inv] as InvoiceDetail;
                                SalesOrderDetail sOrderLineItem = LinkedSalesOrder.DetailLines[inv] as SalesOrderDetail;
                                invLineItem.QuantityBackOrder = sOrderLineItem.QuantityBackOrder;
                                invLineItem.QuantityInvoiced = sOrderLineItem.QuantityInvoiced;
                                invLineItem.QuantityOrdered = sOrderLineItem.Quantity;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                    }

                }
                else
                    LinkedSalesOrder = null;
            }
        }
        /// <summary>
        /// Called for each child element the base class does not handle. A parse failure is logged
        /// and only that one field is skipped, so the rest of the record still loads.
        /// </summary>
        protected override void TransferInRest(XmlNode xnodeRet)
        {
            try
            {
                if (xnodeRet.Name.Equals("ARAccountRef"))
                {
                    this.ARAccount = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("IsFinanceCharge"))
                {
                    // Only the exact text "true" sets the flag. Any other value, including "True"
                    // or "1", clears it.
                    if (xnodeRet.InnerText == "true")
                        IsFinanceCharge = true;
                    else
                        IsFinanceCharge = false;
                }
                else if (xnodeRet.Name.Equals("AppliedAmount"))
                {
                    fldAppliedAmount = Double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("BalanceRemaining"))
                {
                    fldBalanceRemaining = Double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("IsPaid"))
                {
                    if (xnodeRet.InnerText == "true")
                        IsPaid = true;
                    else
                        IsPaid = false;
                }
                else if (xnodeRet.Name.Equals("SuggestedDiscountAmount"))
                {
                    SuggestedDiscountAmount = Double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("SuggestedDiscountDate"))
                {
                    SuggestedDiscountDate = xmlToDateTime(xnodeRet.InnerText);
                }
                else if (xnodeRet.Name.Equals("InvoiceLineGroupRet"))
                {
                    InvoiceDetail le = new InvoiceDetail(ID, xnodeRet, localSession);
                    detailLines.Add(le);
                }
                else if (xnodeRet.Name.Equals("InvoiceLineRet"))
                {
                    InvoiceDetail le = new InvoiceDetail(ID, xnodeRet, localSession);
                    detailLines.Add(le);
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }
        /// <summary>
        /// Clear all property values.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            fldLinkToSO = new List<string>();
            fldBalanceRemaining = 0;
        }
        /// <summary>
        /// The open amount of an invoice is its balance, taken from the BalanceRemaining element
        /// (the one a payment import asks for), and is 0 until one is read.
        /// </summary>
        public override double AmountOpen
        {
            get { return fldBalanceRemaining; }
        }
        /// <summary>
        /// Does current version in localSession pass the minimum version level required?
        /// </summary>
        /// <returns>True if pass; false if not</returns>
        public override bool PassMinLevel() { return CurrentSession.VersionTest(Invoice.MinLevel()); }
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(Invoice.MinLevel(), inFilter);
        }
        public override DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            DALROTIXQuickInvoice.InvoiceDataRow r = base.OrderRow(dsOrder, loop);
            r.ARAccount = this.ARAccount.FullName;
            r.IsFinanceCharge = this.IsFinanceCharge;
            r.IsPaid = this.IsPaid;
            r.SuggestedDiscountDate = this.SuggestedDiscountDate;
            r.SuggestedDiscountAmount = this.SuggestedDiscountAmount;
            // Only the first linked sales order's number goes into the report row. With no links,
            // LinkedOrder is left unset.
            if (LinkedSalesOrderList.Count > 0)
                r.LinkedOrder = LinkedSalesOrderList[0].RefNumber;
            return r;
        }
        public override void SalesTaxRow(String masterID, DALROTIXQuickInvoice dsOrder, int loop)
        {
            InvoiceDetail i = new InvoiceDetail(masterID, localSession);
            SalesTaxRowBase(i, dsOrder, loop);
        }
        public override void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop, params Filter[] qryFilter)
        {
            base.AddOrderToDataSet(dsOrder, outerloop, qryFilter);
        }
        /// <summary>
        /// Request a list of objects matching the filter provided.
        /// </summary>
        /// <param name="inFilter">Name=value(s) pair to query items, like MaxReturned=20</param>
        /// <returns>List of the object or null if error.</returns>
        public Invoice[] List(params Filter[] inFilter)
        {
            try
            {
                XmlNodeList xlRecords = Query(inFilter);
                if (xlRecords != null)
                {
                    // The array has one slot per returned record. A record that fails to load
                    // leaves a null slot, so callers must check each entry. A null query result
                    // gives null rather than an empty array.
                    Invoice[] ret = new Invoice[xlRecords.Count];
                    for (int i = 0; i < xlRecords.Count; i++)
                    {
                        try
                        {
                            ret[i] = new Invoice(xlRecords[i], localSession);
                        }
                        catch
                        {
                        }
                    }
                    return ret;
                }
                return null;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(this, 3020, "Cannot create a list of invoices", ex);
            }
        }

        public bool Update(out string message)
        {
            return Update(false, out message);
        }

        /// <summary>
        /// Update a single invoice based on the ID property in the class and the properties set.
        /// </summary>
        /// <param name="out message">out: Result of updating or blank if OK.</param>
        /// <returns>True for OK, false if not.</returns>
        public override bool Update(bool updateDetails, out string message)
        {
            return AddOrUpdate(false, updateDetails, false, out message);
        }
        /// <summary>
        /// Add a link to a sales order ID -- used only in Add
        /// </summary>
        /// <param name="SOLink"></param>
        public void AddSOLink(string SOLink)
        {
            fldLinkToSO.Add(SOLink);
        }
        /// <summary>
        /// Add the current invoice. Updates the RefNumber property with the new invoice number if
        /// successful.
        /// </summary>
        /// <param name="out message">out: Error message if any</param>
        /// <returns>True for OK; false if error</returns>
        public bool Add(string invoiceNumber, bool addDetails, out string message)
        {
            return Add(invoiceNumber, out message);
        }
        /// <summary>
        /// Add a new object to QuickBooks from the current properties.
        /// </summary>
        /// <param name="out message">out: Result of add or blank if OK.</param>
        /// <returns>True for OK, false if not.</returns>
        public override bool Add(string orderNumber, out string message)
        {
            if ((orderNumber != null) && orderNumber.Length > 0)
            {
                SetName(orderNumber);
            }
            return AddOrUpdate(true, true, false, out message);
        }

        /// <summary>
        /// A blank account name falls back to "Accounts Receivable".
        /// </summary>
        public override void SetARAccount(string arAccount)
        {
            if (DALROTIXConvert.IsBlank(arAccount))
                this.ARAccount.FullName = "Accounts Receivable";
            else
                this.ARAccount.FullName = arAccount;
        }
        /// <summary>
        /// AddOrUpdate an order
        /// </summary>
        /// <param name="addIt">True to add; false to update</param>
        /// <param name="doDetails">True to update details; false otherwise</param>
        /// <param name="fromSalesOrder">True if this is called from SO (so you need the link)</param>
        /// <param name="message">Message from QB</param>
        /// <returns></returns>
        protected internal bool AddOrUpdate(Boolean addIt, Boolean doDetails, Boolean fromSalesOrder, out string message)
        {
            // responseNo is passed to Session.Response, with 2 for an add and 2.1 for a modify.
            double responseNo = 2;
            string request, response, elmtName;
            if (addIt)
            {
                request = "InvoiceAddRq";
                elmtName = "InvoiceAdd";
                response = "InvoiceAddRs";
            }
            else
            {
                responseNo = 2.1;
                request = "InvoiceModRq";
                elmtName = "InvoiceMod";
                response = "InvoiceModRs";
            }

            XmlDocument xdocRequest;
            XmlElement xelmNext;
            XmlDocument xdocResult;
            XmlNodeList xnlResult;
            try
            {
                xdocRequest = localSession.MakeRequest(request, elmtName, out xelmNext);
                if (addIt)
                {
                    // Blank values are kept out of the add request. The finally block below sets
                    // AllowBlanks back to true on every path, including the early returns.
                    localSession.AllowBlanks = false;
                    // A RefNumber of a single space is sent as empty on add.
                    if (this.FullName == " ")
                        this.SetName("");
                }
                else
                {
                    // A modify must send TxnID and then EditSequence, in that order. Without an
                    // EditSequence the update returns false before anything is sent.
                    localSession.AppendRequest(xdocRequest, xelmNext, "TxnID", this.ID);
                    if (this.EditSequence == null)
                    {
                        message = String.Format("Cannot update: EditSequence is blank for {0}", this.FullName);
                        return false;
                    }
                    localSession.AppendRequest(xdocRequest, xelmNext, "EditSequence", this.EditSequence);
                }
                // Elements are appended in a fixed order, and qbXML checks element order, so any
                // new field must go in at its place in the sequence.
                Session.AppendRequest(xdocRequest, xelmNext, "CustomerRef", this.fldEntity);
                Session.AppendRequest(xdocRequest, xelmNext, "ClassRef", this.fldClass);
                Session.AppendRequest(xdocRequest, xelmNext, "ARAccountRef", this.ARAccount);
                // TemplateRef is sent only when the session supports version 3 or later.
                if (localSession.SupportedVersionNo >= 3)
                {
                    Session.AppendRequest(xdocRequest, xelmNext, "TemplateRef", this.fldTemplate);
                }
                Session.AppendRequest(xdocRequest, xelmNext, "TxnDate", this.TxnDate);
                localSession.AppendRequest(xdocRequest, xelmNext, "RefNumber", this.FullName);
                localSession.AppendRequest(xdocRequest, xelmNext, "BillAddress", this.BillAddress);
                localSession.AppendRequest(xdocRequest, xelmNext, "ShipAddress", this.ShipAddress);
                Session.AppendRequest(xdocRequest, xelmNext, "IsPending", this.IsPending);
                localSession.AppendRequest(xdocRequest, xelmNext, "PONumber", this.PONumber);
                Session.AppendRequest(xdocRequest, xelmNext, "TermsRef", this.fldTerms);
                Session.AppendRequest(xdocRequest, xelmNext, "DueDate", this.DueDate);
                Session.AppendRequest(xdocRequest, xelmNext, "SalesRepRef", this.fldSalesRep);
                localSession.AppendRequest(xdocRequest, xelmNext, "FOB", this.FOB);
                // A ShipDate of DateTime(0) means the date is not set, and then no ShipDate is
                // sent.
                if (this.ShipDate != new DateTime(0))
                {
                    Session.AppendRequest(xdocRequest, xelmNext, "ShipDate", this.ShipDate);
                }
                Session.AppendRequest(xdocRequest, xelmNext, "ShipMethodRef", this.fldShipMethod);
                Session.AppendRequest(xdocRequest, xelmNext, "ItemSalesTaxRef", this.fldItemSalesTax);
                localSession.AppendRequest(xdocRequest, xelmNext, "Memo", this.Memo);
                Session.AppendRequest(xdocRequest, xelmNext, "CustomerMsgRef", this.fldCustomerMsg);
                Session.AppendRequest(xdocRequest, xelmNext, "IsToBePrinted", this.IsToBePrinted);
                if (localSession.VersionTest(6.0))
                    Session.AppendRequest(xdocRequest, xelmNext, "IsToBeEmailed", this.IsToBeEmailed);
                // CustomerSalesTaxCodeRef is sent only for US sessions.
                if (localSession.IsUSA)
                    Session.AppendRequest(xdocRequest, xelmNext, "CustomerSalesTaxCodeRef", this.fldCustomerSalesTaxCode);
                if (localSession.VersionTest(6.0))
                {
                    localSession.AppendRequest(xdocRequest, xelmNext, "Other", this.fldOther);
                }
                // Sales order links are added only when the call comes from a sales order and the
                // version is at least 6.0. Add and Update both pass false here.
                if (fromSalesOrder && localSession.VersionTest(6.0))
                {
                    foreach (String soID in fldLinkToSO)
                    {
                        localSession.AppendRequest(xdocRequest, xelmNext, "LinkToTxnID", soID);
                    }
                }
                // Detail lines are appended after all header fields, so the line elements follow
                // the header as qbXML expects.
                if (doDetails)
                {
                    AddOrUpdateDetails(addIt, xdocRequest, xelmNext);
                }
                if (!localSession.Response(xdocRequest, response, this.FullName, responseNo, out xdocResult, out xnlResult, out message))
                {
                    return false;
                }
            }
            catch (DALROTIXException ced)
            {
                string msg = String.Format("Cannot add/update invoice: {0}, {1}", this.FullName, ced.Message);
                DALROTIXInfo.CurrentLogger.logCritical(msg);
                throw new DALROTIXException(this, 3021, msg, ced.StatusCode, ced.SourceDocument, ced.ResultDocument, ced);
            }
            catch (Exception exc)
            {
                string msg = String.Format("Cannot add/update invoice: {0}, {1}", this.FullName, exc.Message);
                DALROTIXInfo.CurrentLogger.logCritical(msg);
                throw new DALROTIXException(this, 3022, msg, exc);
            }
            finally
            {
                localSession.AllowBlanks = true;
            }
            try
            {
                // If UpdateAfterWrite is set, the object is reloaded from the first InvoiceRet
                // returned, which refreshes the ID, EditSequence and line IDs for later updates.
                // Extra nodes are only logged.
                if (UpdateAfterWrite && xnlResult.Count > 0 && xnlResult.Item(0).Name.Equals("InvoiceRet"))
                {
                    XmlNode xnData = xnlResult.Item(0);
                    if (xnlResult.Count > 1)
                    {
                        string msg = "More than 1 child node";
                        DALROTIXInfo.CurrentLogger.logInfo(msg);
                    }
                    TransferIn(xnData);
                }
            }
            catch (Exception e)
            {
                string msg = "Cannot add/update invoice " + this.FullName;
                DALROTIXInfo.CurrentLogger.logCritical(String.Format("{0} : {1}", msg, e.Message));
                throw new DALROTIXException(this, 3023, msg, e);
            }
            // On success the message holds the invoice's RefNumber, not an empty string.
            message = FullName;
            if (addIt)
            {
                currentStatus = enUpdateStatus.Added;
            }
            else
            {
                currentStatus = enUpdateStatus.Changed;
            }
            return true;
        }
        /// <summary>
        /// With no detail lines the request carries no line elements. Each line takes this
        /// invoice's AllowAddDataExt value before it is written.
        /// </summary>
        private void AddOrUpdateDetails(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
        {
            if ((detailLines == null) || (detailLines.Count < 1))
            {
                return;
            }
            foreach (InvoiceDetail id in detailLines)
            {
                id.AllowAddDataExt = AllowAddDataExt;
                id.AddOrUpdate(addIt, xdocRequest, xelmInvoiceNode);
            }
        }

        #endregion
        /// <summary>
        /// Add a memo item to the detail lines of this order
        /// </summary>
        /// <param name="description"></param>
        public override void AddComment(string description)
        {
            detailLines.Add(NewComment(description));
        }
        /// <summary>
        /// Returns a newly created detail line item for the comment entered.  This method used by VBA or DALROTIXNav because in the
        /// .NET Framework the constructor can be used to create a new item.  Once created you need to AddDetail to this object
        /// or AddLineItem to the database for it to be linked.
        /// <example>InvoiceDetail il = (InvoiceDetail) OrderObject.NewComment("This is a comment");</example>
        /// </summary>
        /// <param name="description">Description to add</param>
        /// <returns>A new comment detail line item</returns>
        public override OrderDetail NewComment(string description)
        {
            InvoiceDetail il = new InvoiceDetail(ID, localSession);
            il.Description = description;
            il.LineItemType = enObjectType.Comment;
            return il;
        }

        /// <summary>
        /// Sort this object's detail lines.  SortAscending = true to sort ascending, otherwise
        /// it is a descending sort.
        /// Does not work for object where Items can be grouped (Invoice, SalesOrder, Bills, etc.)
        /// because this will not work in QBXML (you cannot add child items).
        /// </summary>
        public override void SortDetails()
        {
            // The sort key is the group number, then the item name padded to 40 characters, then
            // the original position. For example, a line at position 3 named "Bolt" before any
            // subtotal gives "     0Bolt...     3". The position makes every key unique, so
            // SortedList.Add never throws on a duplicate.
            int i = 0;
            int j = 0;
            int grp = 0;
            System.Collections.SortedList srt = new System.Collections.SortedList();
            if (this.DetailLines == null)
            {
                DALROTIXInfo.CurrentLogger.logCritical("Invoice SortDetails has null DetailLines");
                return;
            }
            if (this.DetailLines.Count < 2)
            {
                return;
            }
            foreach (InvoiceDetail id in this.DetailLines)
            {
                // grp goes up before and after each subtotal, so the subtotal gets its own group.
                // Lines stay between the subtotals around them and are sorted by item name only
                // inside each group. Three lines A, Subtotal, B get groups 0, 1 and 2.
                if (id.LineItemType == enObjectType.Subtotal)
                {
                    grp++;
                }
                // Names longer than 40 characters are not cut off and push the position digits to
                // the right. Their order then depends on the characters past the 40th.
                string srtKey = String.Format("{0,6:G}{1,-40}{2,6:G}", grp, id.ItemRefName, i);
                srt.Add(srtKey, id);
                if (id.LineItemType == enObjectType.Subtotal)
                {
                    grp++;
                }
                i++;
            }
            detailLines = new System.Collections.ArrayList();
            if (SortAscending)
            {
                for (j = 0; j < srt.Count; j++)
                {
                    InvoiceDetail id = (InvoiceDetail)srt.GetByIndex(j);
                    // Every sorted line's ID is set to "-1", so on the next modify each line is
                    // sent as a new line rather than matched to its old TxnLineID.
                    id.SetID("-1");
                    detailLines.Add(id);
                }
            }
            else
            {
                for (j = srt.Count - 1; j >= 0; j--)
                {
                    InvoiceDetail id = (InvoiceDetail)srt.GetByIndex(j);
                    id.SetID("-1");
                    detailLines.Add(id);
                }
            }
        }

        /// <summary>
        /// Return a sorted list of names matching the filter values.
        /// </summary>
        /// <param name="inFilter">Query filters</param>
        /// <returns>String array of names</returns>
        public string[] NameList(params Filter[] inFilter)
        {
            return base.NameListQuery("RefNumber", null, inFilter);
        }

        /// <summary>
        /// Creates a object of this type from the xml passed in
        /// </summary>
        /// <param name="inData">Xml containing details for a single object of this type</param>
        /// <returns>The object created</returns>
        protected override Order GetOrder(XmlNode inData)
        {
            // The new invoice uses Session.ActiveSession, not this object's localSession.
            return new Invoice(inData, Session.ActiveSession);
        }
        /// <summary>
        /// Creates a new Invoice with a copy of the some of the values in the
        /// passed order.
        /// </summary>
        /// <param name="inSession">Session to use for new invoice</param>
        /// <param name="inOrder">Order to copy values from</param>
        /// <returns>A new Invoice object</returns>
        public static Invoice Copy(Session inSession, Order inOrder)
        {
            Invoice newInvoice = new Invoice(inSession);
            Order.OrderToOrder(inOrder, newInvoice);
            return newInvoice;
        }
        /// <summary>
        /// Is this the minimum level of QuickBooks needed for this type of request/update?
        /// </summary>
        /// <returns>Minimum feature level</returns>
        public static double MinLevel() { return 2; }
        public static System.Collections.Generic.SortedList<string, Invoice> TxnList(Session localSession, params Filter[] inFilter)
        {
            SortedList<string, Invoice> thisList = new SortedList<string, Invoice>();
            return TxnList(localSession, thisList, inFilter);
        }

        /// <summary>
        /// Return a sorted list of Invoice objects matching the filter provided. Adds these values to a list already passed to this object.
        /// </summary>
        /// <param name="localSession">QuickBooks session</param>
        /// <param name="startingList">List to add objects to</param>
        /// <param name="inFilter">Criteria for objects returned</param>
        /// <returns>A sorted list of objects</returns>
        public static System.Collections.Generic.SortedList<string, Invoice> TxnList(Session localSession, SortedList<string, Invoice> startingList, params Filter[] inFilter)
        {
            if (startingList == null)
                startingList = new SortedList<string, Invoice>();
            Invoice inv = new Invoice(localSession);
            try
            {
                XmlNodeList xlRecords = inv.Query(inFilter);
                if (xlRecords != null)
                {
                    for (int i = 0; i < xlRecords.Count; i++)
                    {
                        try
                        {
                            Invoice prt = new Invoice(xlRecords[i], localSession);
                            // The list is keyed by transaction ID. If an ID is already in
                            // startingList, Add throws, and that record is logged and skipped.
                            startingList.Add(prt.ID, prt);
                        }
                        catch (Exception e)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
            }
            return startingList;
        }
    }
}
