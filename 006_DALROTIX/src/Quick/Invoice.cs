using System;
using System.Xml;
using System.Globalization;

namespace DALROTIX.Quick {
    /// <summary>
    /// Class Invoice represents a QuickBooks Invoice
    /// </summary>    
    public class Invoice : Order {
        //
        // . Qualities of an Invoice
        // . Inherits off Order
        //
        // Properties:
        //  CustomerName
        //  ClassName
        //  BillingAddress
        //  TxnDate
        //  RefNumber
        //  ShippingAddress
        //  CustomerNeedsToBePrinted
        //  TotalAmount
        //  TotalItemTax
        //  TotalTaxRate
        //  SalesRepName
        //  ShipDate
        //  Terms
        //  DueDate
        //  POnumber
        //  ShippingMethodName
        //  FOB
        //  TotalSalesTax
        //
        //  Methods:
        //  Add
        //  Update
        //  List  (multiple)
        //  Lines - DALROTIXQuickOrder
        //

        protected FullNameListID fldARAccount;
        protected FullNameListID fldCustomerTaxCode;
        protected Boolean fldIsPending;
        protected Boolean fldIsFinanceCharge;
        protected Boolean fldIsPaid;
        protected DateTime fldSuggestedDiscountDate;
        protected double fldSuggestedDiscountAmount;
        protected double fldBalanceRemaining;
        private string[] fldLinkToSO;
        
        /// <summary>
        /// Specifies the associated AccountRef
        /// </summary>
        public FullNameListID ARAccount {
            get { return fldARAccount; }
            set { fldARAccount = value; }
        }

        /// <summary>
        /// Indicates whether this invoice is a finance charge
        /// </summary>
        public Boolean IsFinanceCharge {
            get { return fldIsFinanceCharge; }
        }

        /// <summary>
        /// Indicates whether the invoice has been paid. For income tax returns, companies on
        /// on the cash basis method (that is, companies who record income on a cash basis)
        /// only report sales in which the invoice has been paid. If companies use the accrual
        /// basis (that is, sales are recorded when they are made and not when the money is
        /// received), then all invoices are reported.
        /// </summary>
        public Boolean IsPaid {
            get { return fldIsPaid; }
        }
        /// <summary>
        /// The date to pay this invoice using the discount
        /// </summary>
        public DateTime SuggestedDiscountDate {
            get { return fldSuggestedDiscountDate; }
        }

        /// <summary>
        /// The discount amount when this invoice is paid by the discount date
        /// </summary>
        public double SuggestedDiscountAmount {
            get { return fldSuggestedDiscountAmount; }
        }

        /// <summary>
        /// Constructor_1 for class Invoice
        ///     Use to create an object for transferring out to QuickBooks database
        /// </summary>
        /// <param name="inSession">Session object passed as part of login process</param>
        public Invoice(Session inSession)
            : base(inSession) {
            this.Clear();
        }

        /// <summary>
        /// Constructor_2 for class Invoice
        /// </summary>
        /// <param name="inData">Data representing the object created by OSRReader</param>
        /// <param name="inSession">Session object passed as part of login process</param>
        private Invoice(System.Xml.XmlNode inData, Session inSession)
            : 
            base(inSession) {
            TransferIn(inData);
        }

        // ********* Methods *********

        public override string ClassName() {
            return "Invoice";
        }

        protected override string QueryRequest() {
            return "InvoiceQueryRq";
        }

        protected override string QueryResponse() {
            return "InvoiceQueryRs";
        }

        public override enObjectType ObjectType() {
            return enObjectType.qbInvoice;
        }

        protected override enObjectClass ObjectClass() {
            return enObjectClass.ObjectName;
        }

        public override enQBProduct QBProductRequired() {
            return enQBProduct.QBProductAny;
        }

        protected override void TransferIn(XmlNode inData) {
            // A null node still goes on to the base method so the object is cleared; only a
            // non-null node with the wrong name is ignored, and then the old values stay as they
            // were.
            if (inData != null && inData.Name.Equals("InvoiceRet") == false) {
                return;
            }
            base.TransferIn(inData);
        }

        /// <summary>
        /// This handles the children the base Order parser leaves over; each child is tried on its
        /// own, so a parse failure is logged and the rest keep loading.
        /// </summary>
        protected override void TransferInRest(XmlNode xnodeRet) {
            try {
                if (xnodeRet.Name.Equals("ARAccountRef")) {
                    fldARAccount = new FullNameListID(xnodeRet);
                } else if (xnodeRet.Name.Equals("IsPending")) {
                    // Only the exact text "true" counts as true; "1" or "True" reads as false.
                    if (xnodeRet.InnerText == "true") {
                        fldIsPending = true;
                    } else {
                        fldIsPending = false;
                    }
                } else if (xnodeRet.Name.Equals("IsFinanceCharge")) {
                    if (xnodeRet.InnerText == "true") {
                        fldIsFinanceCharge = true;
                    } else {
                        fldIsFinanceCharge = false;
                    }
                } else if (xnodeRet.Name.Equals("AppliedAmount")) {
                    // Double.Parse uses the invariant culture, so a value like "12.50" reads the
                    // same whatever the decimal separator of the current culture.
                    fldAppliedAmount = Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                } else if (xnodeRet.Name.Equals("BalanceRemaining")) {
                    fldBalanceRemaining =  Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                } else if (xnodeRet.Name.Equals("IsPaid")) {
                    if (xnodeRet.InnerText == "true") {
                        fldIsPaid = true;
                    } else {
                        fldIsPaid = false;
                    }
                } else if (xnodeRet.Name.Equals("SuggestedDiscountAmount")) {
                    fldSuggestedDiscountAmount = Double.Parse(xnodeRet.InnerText, CultureInfo.InvariantCulture);
                } else if (xnodeRet.Name.Equals("SuggestedDiscountDate")) {
                    fldSuggestedDiscountDate = xmlToDateTime(xnodeRet.InnerText);
                } else if (xnodeRet.Name.Equals("InvoiceLineGroupRet")) {
                    // A line group is kept as one detail line, the same way as a single invoice
                    // line.
                    InvoiceDetail de1 = new InvoiceDetail(ID, xnodeRet, localSession);
                    this.detailLines.Add(de1);
                } else if (xnodeRet.Name.Equals("InvoiceLineRet")) {
                    InvoiceDetail de2 = new InvoiceDetail(this.ID, xnodeRet, localSession);
                    this.detailLines.Add(de2);
                }
            } catch (Exception exc) {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
        }

        /// <summary>
        /// Clears all data elements for this order
        /// </summary>
        protected override void Clear() {
            base.Clear();
            this.fldARAccount = new FullNameListID();
            this.fldIsPending = false;
            this.fldIsFinanceCharge = false;
            this.fldIsPaid = false;
            // Tick 0 stands for "no discount date" until one is read in.
            this.fldSuggestedDiscountDate = new DateTime(0);
            this.fldSuggestedDiscountAmount = 0.00;
            this.fldLinkToSO = null;
            this.fldBalanceRemaining = 0;
        }

        protected override System.Xml.XmlNodeList Query(params Filter[] inFilter) {
            // Can handle at least 2.0 for searching
            double minV = 2;
            return base.Query(minV, inFilter);
        }

        public override DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder,
                                                              int loop) {
            // Now do the master row
            DALROTIXQuickInvoice.InvoiceDataRow ds = base.OrderRow(dsOrder, loop);
            ds.ARAccount = fldARAccount.FullName;
            // fldCustomerTaxCode is never set by Clear or by this parser, so the null case gives
            // an empty string.
            if (fldCustomerTaxCode == null) {
                ds.CustomerTaxCode = "";
            } else {
                ds.CustomerTaxCode = fldCustomerTaxCode.FullName;
            }
            ds.IsPending = fldIsPending;
            ds.IsFinanceCharge = fldIsFinanceCharge;
            ds.IsPaid = fldIsPaid;
            ds.SuggestedDiscountDate = fldSuggestedDiscountDate;
            ds.SuggestedDiscountAmount = fldSuggestedDiscountAmount;

            return ds;
        }

        public override void SalesTaxRow(string masterID, DALROTIXQuickInvoice dsOrder, int loop) {
            InvoiceDetail instance = new InvoiceDetail(masterID, this.localSession);
            base.SalesTaxRowBase(instance, dsOrder, loop);
        }

        /// <summary>
        /// Adds the invoices found to the data set
        /// </summary>
        /// <param name="dsOrder">Data set to fill</param>
        /// <param name="outerloop">Counter used to give unique row IDs</param>
        /// <param name="qryFilter">Conditions to set on the query</param>
        public override void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop, params Filter[] qryFilter) {
            base.AddOrderToDataSet(dsOrder, outerloop, qryFilter);
        }

        /// <summary>
        /// Creates a list of InvoiceData found in the database
        /// </summary>
        /// <param name="inFilter">Conditions to set on the query</param>
        /// <returns>The new array or null, throws exception on error</returns>
        public Invoice[] List(params Filter[] inFilter) {
            try {
                XmlNodeList invoiceL = Query(inFilter);
                if (invoiceL != null) {
                    // Response could have more than one
                    Invoice[] invoiceA = new Invoice[invoiceL.Count];
                    for (int p = 0; p < invoiceL.Count; p++) {
                        try {
                            invoiceA[p] = new Invoice(invoiceL[p], localSession);
                        } catch {
                        }
                    }
                    return invoiceA;
                } else {
                    return null;
                }
            } catch (Exception exc) {
                DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
                throw new DALROTIX.DALROTIXException(this, 3020, "Cannot create a list of invoices", exc);
            }
        }       

        /// <summary>
        /// Updates an QB invoice from this invoice
        /// </summary>
        /// <param name="message">  FullName if successful - reason for failure otherwise</param>
        /// <returns>true if success</returns>
        public Boolean Update(out string message) {
            return Update(false, out message);
        }

        /// <summary>
        /// Updates the current object in the database
        /// </summary>
        /// <param name="updateDetails">If this object's detail lines are to be updated</param>
        /// <param name="message">if failure a explaination else FullName</param>
        /// <returns>returns true if success</returns>
        public override Boolean Update(Boolean updateDetails, out string message) {
            // Update leaves out the sales order links and by default skips the detail lines, so
            // only header fields change.
            return AddOrUpdate(false, updateDetails, false, out message);
        }

        /// <summary>
        /// Adds this invoice to the QuickBooks database linked to the given sales orders
        /// </summary>
        /// <param name="message">Reason for failure, FullName otherwise</param>
        /// <param name="inOrders">IDs of the sales orders to link to</param>
        /// <returns>returns true if success</returns>
        public Boolean AddFromSalesOrder(out string message, params string[] inOrders) {
            // The IDs are kept on the object and only sent when the session passes
            // VersionTest(6.0); on older versions the links are quietly dropped.
            this.fldLinkToSO = inOrders;
            return AddOrUpdate(true, false, true, out message);
        }        

        /// <summary>
        /// Adds the object to the connection
        /// </summary>
        /// <param name="invoiceNumber">The invoice RefNumber to use</param>
        /// <param name="addDetails">Not used; the details are always added</param>
        /// <param name="message">RefNumber if success or failure message otherwise</param>
        /// <returns>True to indicate success</returns>
        public Boolean Add(string invoiceNumber, Boolean addDetails, out string message) {
            return Add(invoiceNumber, out message);
        }

        /// <summary>
        /// Creates an invoice with this object as the default information
        /// </summary>
        /// <param name="orderNumber">Invoice number to use if any; "" if default</param>
        /// <param name="message">Returns success reason or failure message</param>
        /// <returns>true if success</returns>
        public override bool Add(string orderNumber, out string message) {
            // Null or "" keeps the current name, so the RefNumber can still be left for the server
            // to assign.
            if (orderNumber != null && orderNumber.Length > 0) {
                SetName(orderNumber);
            }
            return AddOrUpdate(true, true, false, out message);
        }

        /// <summary>
        /// Adds/Updates the current object in the QuickBooks database
        /// </summary>
        /// <param name="addIt">If true the object is added; otherwise modified</param>
        /// <param name="doDetails">If this add details should be done</param>
        /// <param name="fromSalesOrder">If these are from sales orders</param>
        /// <returns>true if successful</returns>
        private Boolean AddOrUpdate(Boolean addIt, Boolean doDetails, Boolean fromSalesOrder, out string message) {
            double minSupported;
            string requestName;
            string structureName;
            string responseName;
            XmlDocument resultDoc;
            XmlNodeList result;

            if (addIt) {
                minSupported = 2.0;
                requestName = "InvoiceAddRq";
                structureName = "InvoiceAdd";
                responseName = "InvoiceAddRs";
            } else {
                // Modify needs version 2.1 while add needs 2.0.
                minSupported = 2.1;
                requestName = "InvoiceModRq";
                structureName = "InvoiceMod";
                responseName = "InvoiceModRs";
            }
            // Get the data in position
            try {
                // Build the request
                XmlElement root;
                XmlDocument requestDoc = localSession.MakeRequest(requestName, structureName, out root);
                if (addIt) {
                    localSession.AllowBlanks = false;
                    // A single space is turned into an empty RefNumber before it is sent.
                    if (this.FullName == " ") {
                        this.SetName("");
                    }
                } else {
                    localSession.AppendRequest(requestDoc, root, "TxnID", ID);
                    if (fldEditSequence == null) {
                        message = "Cannot update: EditSequence is blank for " + FullName;
                        return false;
                    }
                    localSession.AppendRequest(requestDoc, root, "EditSequence", fldEditSequence);
                }
                localSession.AppendRequest(requestDoc, root, "CustomerRef", fldCustomer);
                localSession.AppendRequest(requestDoc, root, "ClassRef", fldClass);
                localSession.AppendRequest(requestDoc, root, "ARAccountRef", fldARAccount);
                // Some elements are added only when the session's version or country allows them:
                // the template from 3.0, sales tax refs only for the USA, and email and Other from
                // 6.0.
                if (localSession.SupportedVersionNo >= 3.0) {
                    localSession.AppendRequest(requestDoc, root, "TemplateRef", fldTemplate);
                }
                localSession.AppendRequest(requestDoc, root, "TxnDate", fldTxnDate);
                localSession.AppendRequest(requestDoc, root, "RefNumber", FullName);
                localSession.AppendRequest(requestDoc, root, "BillAddress", fldBillAddress);
                localSession.AppendRequest(requestDoc, root, "ShipAddress", fldShipAddress);
                localSession.AppendRequest(requestDoc, root, "IsPending", fldIsPending);
                localSession.AppendRequest(requestDoc, root, "PONumber", base.PONumber);
                localSession.AppendRequest(requestDoc, root, "TermsRef", fldTerms);
                localSession.AppendRequest(requestDoc, root, "DueDate", fldDueDate);
                localSession.AppendRequest(requestDoc, root, "SalesRepRef", fldSalesRep);
                localSession.AppendRequest(requestDoc, root, "FOB", base.FOB);
                localSession.AppendRequest(requestDoc, root, "ShipDate", fldShipDate);
                localSession.AppendRequest(requestDoc, root, "ShipMethodRef", fldShipMethod);
                if (localSession.IsUSA) {
                    localSession.AppendRequest(requestDoc, root, "ItemSalesTaxRef", fldItemSalesTax);
                }
                localSession.AppendRequest(requestDoc, root, "Memo", fldMemo);
                localSession.AppendRequest(requestDoc, root, "CustomerMsgRef", fldCustomerMsg);
                localSession.AppendRequest(requestDoc, root, "IsToBePrinted", fldIsToBePrinted);
                if (localSession.SupportedVersionNo >= 6.0) {
                    localSession.AppendRequest(requestDoc, root, "IsToBeEmailed", fldIsToBeEmailed);
                }
                if (localSession.IsUSA) {
                    localSession.AppendRequest(requestDoc, root, "CustomerSalesTaxCodeRef", fldCustomerSalesTaxCode);
                }
                if (localSession.SupportedVersionNo >= 6.0) {
                    localSession.AppendRequest(requestDoc, root, "Other", fldOther);
                }
                if(fromSalesOrder) {
                    if (localSession.VersionTest(6.0)) {
                        // fldLinkToSO must not be null here; only AddFromSalesOrder sets it before
                        // fromSalesOrder is true.
                        foreach (string id in this.fldLinkToSO) {
                            localSession.AppendRequest(requestDoc, root, "LinkToTxnID", id);
                        }
                    }
                }
                // Add the request lines
                if (doDetails) {
                    AddOrUpdateDetails(addIt, requestDoc, root);
                }
                // send the request and get the response
                if (!localSession.Response(requestDoc, responseName, FullName, minSupported, out resultDoc, out result, out message)) {
                    return false;
                }
            } catch (DALROTIXException exc1) {
                string msg1 = string.Format("Cannot add/update invoice: {0}, {1}",
                    FullName, exc1.Message);
                DALROTIXInfo.CurrentLogger.logCritical(msg1);
                throw new DALROTIXException(this, 3021, msg1,
                    exc1.StatusCode, exc1.SourceDocument,
                    exc1.ResultDocument, exc1);
            } catch (Exception exc2) {
                string msg2 = string.Format("Cannot add/update invoice: {0}, {1}",
                    FullName, exc2.Message);
                DALROTIXInfo.CurrentLogger.logCritical(msg2);
                throw new DALROTIXException(this, 3022, msg2, exc2);
            } finally {
                //
                // . Set our session back in case someone expects it
                //
                localSession.AllowBlanks = true;
            }

            // Now fill the object back in if we were told to

            try {
                // Reading the reply back into the object only happens when Order.UpdateAfterWrite
                // is on; if it is off, EditSequence keeps its old value and a later modify may be
                // refused.
                if (Order.UpdateAfterWrite && result.Count > 0 && result.Item(0).Name.Equals("InvoiceRet")) {
                    XmlNode xnodeRet = result.Item(0);
                    if (result.Count > 1) {
                        string str = "More than 1 child node";
                        DALROTIXInfo.CurrentLogger.logInfo(str);
                    }
                    TransferIn(xnodeRet);
                }
            } catch (Exception exc) {
                string msg = "Cannot add/update invoice " + this.FullName;
                DALROTIXInfo.CurrentLogger.logCritical(msg + " : " + exc.Message);
                throw new DALROTIXException(this, 3023, msg, exc);
            }

            message = this.FullName;
            if (addIt) {
                currentStatus = enUpdateStatus.UpdateStatusInserted;
            } else {
                currentStatus = enUpdateStatus.UpdateStatusModified;
            }
            return true;
        }

        /// <summary>
        /// Adds/Updates the current object in the QuickBooks database
        /// </summary>
        /// <param name="addIt">If true the object is added; otherwise modified</param>
        /// <returns>returns true if success</returns>
        private void AddOrUpdateDetails(Boolean addIt, XmlDocument xdocRequest, System.Xml.XmlElement xelmInvoiceNode) {
            if (this.detailLines == null || this.detailLines.Count < 1) {
                return;
            }
            foreach (InvoiceDetail detail in this.detailLines) {
                // Each line takes the invoice's AllowAddDataExt setting before it writes itself
                // out.
                detail.AllowAddDataExt = this.AllowAddDataExt;
                detail.AddOrUpdate(addIt, xdocRequest, xelmInvoiceNode);
            }
        }

        /// <summary>
        /// Overrides the base method and creates a Order detail for straight comments
        /// </summary>
        /// <param name="description">String containing the description</param>
        public override void AddComment(string description) {
            InvoiceDetail commentLine = new InvoiceDetail(this.ID, this.localSession);
            commentLine.Description = description;
            AddDetail(commentLine, enObjectType.qbOrderCommentDetail);
        }

        /// <summary>
        /// This override is used to control the sort feature
        /// </summary>
        public override void SortDetails() {
            // Lines are sorted by group counter, then item name, then original position, so
            // same-named lines keep their order and keys never clash.
            int numLine;
            int loop = 0;
            int numGroups = 0;
            string sortKey;
            System.Collections.SortedList sortList = new System.Collections.SortedList();

            if (this.DetailLines == null) {
                DALROTIXInfo.CurrentLogger.logCritical("Estimate SortDetails has null DetailLines");
                return;
            }

            if (this.DetailLines.Count < 2) {
                return;
            }
            // Make a list
            numLine = 0;
            foreach (InvoiceDetail detail in this.DetailLines) {
                if (detail.fldlineItemType == enObjectType.QObjLinkedEstimateDetail) {
                    numGroups++;
                }
                // The counter goes up before and after each linked estimate line, so that line
                // sorts on its own between the groups. For example a line before it uses 0, the
                // linked line uses 1 and the lines after it use 2.
                sortKey = string.Format("{0,6:G}{1,-40}{2,6:G}", numGroups, detail.ItemRefName, numLine);
                sortList.Add(sortKey, detail);
                if (detail.fldlineItemType == enObjectType.QObjLinkedEstimateDetail) {
                    numGroups++;
                }
                numLine++;
            }
            this.detailLines = new System.Collections.ArrayList();
            InvoiceDetail test;
            if (SortAscending) {
                loop = 0;
                while (loop < sortList.Count) {
                    test = (InvoiceDetail)sortList.GetByIndex(loop);
                    // Every line gets ID "-1" after sorting, so the lines are sent as new lines
                    // and not matched to the ones already stored.
                    test.SetID("-1");
                    this.detailLines.Add(test);
                    loop++;
                }
            } else {
                // The descending sort walks the same keys backward, which also reverses the
                // original order of lines with the same name.
                loop = sortList.Count - 1;
                while (loop >= 0) {
                    test = (InvoiceDetail)sortList.GetByIndex(loop);
                    test.SetID("-1");
                    this.detailLines.Add(test);
                    loop--;
                }
            }
        }

        /// <summary>
        /// Creates a string array consisting of the ID, Name key fields for this object
        /// </summary>
        /// <param name="inFilter">Defines desired result</param>
        /// <returns>String array made up of the requested data or null if not found</returns>        
        public string[] NameList(params Filter[] inFilter) {
            return NameListQuery("RefNumber", null, inFilter);
        }

        /// <summary>
        /// Creates an invoice from the passed sales order
        /// </summary>
        /// <param name="inOrder">The Order from which to create this object from</param>
        public static Invoice Copy(Session inSession, Order inOrder) {
            Invoice result = new Invoice(inSession);
            
            result.CustomerName = inOrder.CustomerName;
            // CustomerName is set before OrderToOrder copies the other fields.
            Order.OrderToOrder(inOrder, result);
            return result;
        }
    }
}
