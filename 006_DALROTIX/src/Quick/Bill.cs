using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;

namespace DALROTIX.Quick {
    /// <summary>
    /// Class Bill represents a QuickBooks Bill
    /// </summary>    
    public class Bill : BaseFileObject {
        //
        // . Parent class BaseFileObject
        // . FullName holds the RefNumber.
        //
        // . Properties:
        // .  DueDate
        // .  Terms
        //
        // . Methods:
        // .  Add
        // .  List
        // .  Receipts
        //

         protected DateTime fldTimeCreated;
         protected DateTime fldTimeModified;
         protected string fldEditSequence;
         protected DateTime fldTxnDate;
         protected int fldTxnNumber;
         protected FullNameListID fldVendor;                // FullName = VendorFullName
         protected FullNameListID fldAPAccount;             // FullName = APAccountFullName
         protected double fldAmountDue;
         protected string fldMemo;
         protected DateTime fldDueDate;
         protected FullNameListID fldTerms;                 // FullName = TermsFullName
         protected Boolean fldIsPaid;
         protected double fldOpenAmount;
        private List<BillDetail> itemLines;
        private List<BillExpenseDetail> expenseLines;

        /// <summary>
        /// Constructor_1 for class Bill
        ///   Use to create a new obejct
        /// </summary>
        /// <param name="inSession">Session object passed as part of login process</param>
        public Bill(Quick.Session inSession)
            : base("", inSession) {
            this.Clear();
        }

        /// <summary>
        /// Constructor_2 for class Bill
        ///   Use to write what was read from the QuickBooks database
        /// </summary>
        /// <param name="inData">Data representing the object created by OSRReader</param>
        /// <param name="inSession">Session object passed as part of login process</param>
        private Bill(System.Xml.XmlNode inData, Quick.Session inSession) : 
            base("", inSession) {
            this.TransferIn(inData);
        }

        /// <summary>
        /// Property TxnDate for class Bill
        /// </summary>
        public DateTime TxnDate {
            get {
                return this.fldTxnDate;
            }set{
                this.fldTxnDate = value;
            }
        }

        /// <summary>
        /// Property TxnNumber for class Bill
        /// </summary>
        public int TxnNumber {
            get {
                return this.fldTxnNumber;
            }
        }

        /// <summary>
        /// Property Vendor for class Bill
        /// </summary>
        public string Vendor {
            get {
                return this.fldVendor.FullName;
            }
            set {
                // Values longer than the field limit are cut by maxString to 41 characters for a
                // vendor name, 159 for an account and 31 for terms.
                this.fldVendor.FullName = DALROTIXConvert.maxString(value, 41);
            }
        }

        /// <summary>
        /// Property APAccount for class Bill
        /// </summary>
        public string APAccount {
            get {
                return this.fldAPAccount.FullName;
            }
            set {
                this.fldAPAccount.FullName = DALROTIXConvert.maxString(value, 159);
            }
        }

        /// <summary>
        /// Property OpenAmount for class Bill
        /// </summary>
        public double OpenAmount {
            get {
                return this.fldOpenAmount;
            }
        }

        /// <summary>
        /// Property AmountDue for class Bill
        /// </summary>
        public double AmountDue {
            get {
                return this.fldAmountDue;
            }
        }

        /// <summary>
        /// Property Memo for class Bill
        /// </summary>
        public string Memo {
            get {
                return this.fldMemo;
            }
            set {
                // Memo is cut to 4095 characters before it is stored.
                this.fldMemo = DALROTIXConvert.maxString(value, 4095);
            }
        }

        /// <summary>
        /// Property DueDate for class Bill
        /// </summary>
        public DateTime DueDate {
            get {
                return this.fldDueDate;
            }
            set {
                this.fldDueDate = value;
            }
        }

        /// <summary>
        /// Property Terms for class Bill
        /// </summary>
        public string Terms {
            get {
                return this.fldTerms.FullName;
            }
            set {
                this.fldTerms.FullName = DALROTIXConvert.maxString(value, 31);
            }
        }

        /// <summary>
        /// Property IsPaid for class Bill
        /// </summary>
        public Boolean IsPaid {
            get {
                return this.fldIsPaid;
            }
        }

        /// <summary>
        /// List of the item lines of this bill
        /// </summary>
        public List<BillDetail> ItemLines {
            get { return itemLines; }
        }

        /// <summary>
        /// List of bills written down to expenses
        /// </summary>
        public List<BillExpenseDetail> ExpenseLines {
            get { return expenseLines; }
        }

        public override string ClassName() {
            return "Bill";
        }

        /// <summary>
        /// Returns the name of the request for this classification
        /// </summary>
        /// <returns>Name of the query request.</returns>
        protected override string QueryRequest() {
            return "BillQueryRq";
        }

        /// <summary>
        /// Returns the name of the return for this classification
        /// </summary>
        /// <returns>Name of the query response.</returns>
        protected override string QueryResponse() {
            return "BillQueryRs";
        }

        public override enObjectType ObjectType() {
            return enObjectType.QObjBill;
        }

        protected override enObjectClass ObjectClass() {
            return enObjectClass.ObjectName;
        }

        protected override void TransferIn(XmlNode inData) {
            // Clear runs before the null and name checks, so even a rejected node wipes earlier
            // values and resets both line lists.
            this.Clear();
            originalData = inData;  // Save this for debugging only
            if(inData==null) {
                return;
            }

            // Any node that is not a BillRet leaves the object cleared but not initialized, so
            // callers can tell an ignored node from a loaded one.
            if (!inData.Name.Equals("BillRet")) return;
            if (!inData.HasChildNodes) {
                return;
            }

            XmlNodeList childL = inData.ChildNodes;

            foreach (XmlNode node in childL)
            {
               
                // Each child is parsed inside its own try, so one bad value is only logged and the
                // remaining fields still load.
                try {
                    if (node.Name.Equals("RefNumber")) {
                        this.SetName(node.InnerText);
                    } else if (node.Name.Equals("TxnID")) {
                        SetID(node.InnerText);
                    } else if (node.Name.Equals("TimeCreated")) {
                        this.fldTimeCreated = xmlToDateTime(node.InnerText);
                    } else if (node.Name.Equals("TimeModified")) {
                        this.fldTimeModified = xmlToDateTime(node.InnerText);
                    } else if (node.Name.Equals("EditSequence")) {
                       this.fldEditSequence = node.InnerText;
                    } else if (node.Name.Equals("TxnNumber")) {
                        this.fldTxnNumber = xmlToInt(node.InnerText);
                    } else if (node.Name.Equals("VendorRef")) {
                        this.fldVendor = new FullNameListID(node);
                    } else if (node.Name.Equals("APAccountRef")) {
                        this.fldAPAccount = new FullNameListID(node);
                    } else if (node.Name.Equals("TxnDate")) {
                        this.fldTxnDate = xmlToDateTime(node.InnerText);
                    } else if (node.Name.Equals("AmountDue")) {
                        this.fldAmountDue = xmlToDouble(node.InnerText);
                    } else if (node.Name.Equals("Memo")) {
                        this.fldMemo = node.InnerText;
                    } else if (node.Name.Equals("OpenAmount")) {
                        this.fldOpenAmount = xmlToDouble(node.InnerText);
                    } else if (node.Name.Equals("DueDate")) {
                        this.fldDueDate = xmlToDateTime(node.InnerText);
                    } else if (node.Name.Equals("TermsRef")) {
                        this.fldTerms = new FullNameListID(node);
                    } else if (node.Name.Equals("IsPaid")) {
                        this.fldIsPaid = xmlToBool(node.InnerText);
                    } else if (node.Name.Equals("DataExtRet")) {
                        DataExtTransaction de = new DataExtTransaction(node, this.ObjectType(), this.ID, "");
                        this.dataExtensions.Add(de);
                    } else if (node.Name.Equals("ItemGroupLineRet")) {
                        // Group lines and single item lines both land in itemLines, so Receipts
                        // gives one row for each of either kind.
                        this.itemLines.Add(new BillDetail(base.BaseID, node, this.localSession));
                    } else if (node.Name.Equals("ItemLineRet")) {
                        this.itemLines.Add(new BillDetail(base.BaseID, node, this.localSession));
                    } else if (node.Name.Equals("ExpenseLineRet")) {
                        this.expenseLines.Add(new BillExpenseDetail(base.BaseID, node, this.localSession));
                    }
                } catch (Exception exc) {
                    DALROTIXInfo.CurrentLogger.logError(exc.Message);
                }
            }
            // Initialized is set even when some children failed to parse, because those errors
            // were only logged.
            Initialized = true;
        }

        /// <summary>
        /// Clears all data elements for this order
        /// </summary>
        protected override void Clear() {
            base.Clear();
            this.itemLines = new List<BillDetail>();
            this.expenseLines = new List<BillExpenseDetail>();
            // New bills default every date to today rather than to DateTime.MinValue, so an unset
            // due date goes out as today's date.
            this.fldTimeCreated = DateTime.Today;
            this.fldTimeModified = DateTime.Today;
            this.fldEditSequence = "";
            this.fldTxnDate = DateTime.Today;
            this.fldTxnNumber = 0;
            this.fldVendor = new FullNameListID();
            this.fldAPAccount = new FullNameListID();
            this.fldAmountDue = 0;
            this.fldMemo = "";
            this.fldDueDate = DateTime.Today ;
            this.fldTerms = new FullNameListID();
            this.fldIsPaid = false;
        }

        /// <summary>
        /// Sends the information over the connection
        /// </summary>
        /// <param name="inFilter">Conditions for running the query</param>
        protected override XmlNodeList Query(params Filter[] inFilter) {
            // Can handle at least 2.0 for searching
            double minV= 2;
            return base.Query(minV, inFilter);
        }

        public override enQBProduct QBProductRequired() {
            return enQBProduct.QBProductAny;
        }


        /// <summary>
        /// Adds this object to the database
        /// </summary>
        /// <param name="message">Status code set to FullName if successful
        /// failure reason otherwise</param>
        /// <returns>True if successful</returns>
        public Boolean Add(out string message) {
            return AddOrUpdate(true, out message);
        }

        /// <summary>
        /// Adds/Updates the current object in the QuickBooks database
        /// </summary>
        /// <param name="addIt">If true the object is added; otherwise modified</param>
        /// <returns>returns true if success</returns>
        private Boolean AddOrUpdate(Boolean addIt, out string message) {
            double minSupported;
            string requestName;
            string structureName;
            string responseName;
            XmlDocument resultDoc;
            XmlNodeList result;

            if (addIt) {
                // Add needs request version 2.0 and modify needs 3.0; the number goes to Response
                // as the lowest version the request may run under.
                minSupported = 2.0;
                requestName = "BillAddRq";
                structureName = "BillAdd";
                responseName = "BillAddRs";
            } else {
                minSupported = 3.0;
                requestName = "BillModRq";
                structureName = "BillMod";
                responseName = "BillModRs";
            }
            // Get the data in position
            try {
                try {
                    // Build the request
                    XmlElement root;
                    XmlDocument requestDoc = localSession.MakeRequest(requestName, structureName, out root);
                    if (addIt) {
                        // Blanks are refused only while an add is being built; the finally block
                        // always turns AllowBlanks back on, even when the request fails or returns
                        // early.
                        localSession.AllowBlanks = false;
                    } else {
                        // A modify must carry TxnID and EditSequence ahead of the other fields so
                        // the server can match the record and reject changes made on an old copy.
                        localSession.AppendRequest(requestDoc, root, "TxnID", this.ID);
                        // This test only catches null; Clear sets the field to an empty string, so
                        // an empty sequence still goes out.
                        if (fldEditSequence == null) {
                            message = "Cannot update: EditSequence is blank for " + this.FullName;
                            return false;
                        }
                        localSession.AppendRequest(requestDoc, root, "EditSequence", this.fldEditSequence);
                    }
                    // Fields are appended in this fixed order because qbXML expects the elements
                    // of a request in a set sequence.
                    localSession.AppendRequest(requestDoc, root, "VendorRef", this.fldVendor);
                    localSession.AppendRequest(requestDoc, root, "APAccountRef", this.fldAPAccount);
                    localSession.AppendRequest(requestDoc, root, "TxnDate", this.fldTxnDate);
                    localSession.AppendRequest(requestDoc, root, "DueDate", this.fldDueDate);
                    localSession.AppendRequest(requestDoc, root, "RefNumber", this.FullName);
                    localSession.AppendRequest(requestDoc, root, "TermsRef", this.fldTerms);
                    localSession.AppendRequest(requestDoc, root, "Memo", this.fldMemo);

                    // Add the Order lines
                    AddOrUpdateDetails(addIt, requestDoc, root);

                    // send the request and get the response
                    if (!localSession.Response(requestDoc, responseName, this.FullName, minSupported, out resultDoc, out result, out message)) {
                        return false;
                    }
                } catch (DALROTIXException exc1) {
                    string msg1 = String.Format("Cannot add/update Bill: {0}, {1}",
                        this.FullName, exc1.Message);
                    throw new DALROTIXException(this, 3012, msg1,
                        exc1.StatusCode, exc1.SourceDocument,
                        exc1.ResultDocument, exc1);
                } catch (Exception exc2) {
                    string msg2 = String.Format("Cannot add/update Bill: {0}, {1}",
                        FullName, exc2.Message);
                    throw new DALROTIXException(this, 3013, msg2, exc2);
                }
            } finally {
                //
                // . Set our session back in case someone expects it
                //
                localSession.AllowBlanks = true;
            }

            // Now fill the object back in if we were told to

            try {
                // Only the first BillRet is read back; any extra nodes are just logged, and the
                // refreshed object then carries the new EditSequence for the next modify.
                if (result.Count > 0 && result.Item(0).Name.Equals("BillRet")) {
                    XmlNode xnodeRet = result.Item(0);
                    if (result.Count > 1) {
                        string str = "More than 1 child node";
                        DALROTIXInfo.CurrentLogger.logInfo(str);
                    }
                    TransferIn(xnodeRet);
                }
            } catch (Exception exc) {
                string msg = "Cannot add/update Bill " + this.FullName;
                throw new DALROTIXException(this, 3014, msg, exc);
            }

            // On success the message is the bill's RefNumber, since FullName holds the RefNumber.
            message = this.FullName;
            if (addIt) {
                currentStatus = enUpdateStatus.UpdateStatusInserted;
            } else {
                currentStatus = enUpdateStatus.UpdateStatusModified;
            }
            return true;
        }

        private void AddOrUpdateDetails(Boolean addIt, XmlDocument xdocRequest, System.Xml.XmlElement xelmBillNode) {
            // With no lines at all nothing is appended, so the request goes out with just its
            // header.
            if ((itemLines.Count < 1) &&
                (expenseLines.Count < 1)) {
                return;
            }
            // Expense lines are written before item lines to keep the element order the request
            // expects.
            foreach (BillExpenseDetail detail in expenseLines) {
                detail.AddOrUpdate(addIt, xdocRequest, xelmBillNode);
            }
            foreach (BillDetail detail in itemLines) {
                detail.AddOrUpdate(addIt, xdocRequest, xelmBillNode);
            }
        }

        /// <summary>
        /// Creates a list of billitems  found in the QuickBooks database
        /// </summary>
        /// <param name="inFilter">Conditions to set on the query</param>
        /// <returns>The new array, null if nothing is found, throws exception on error</returns>
        public Bill[] List(params Filter[] inFilter) {
            try {
                XmlNodeList paidL = Query(inFilter);
                if (paidL != null) {
                    // Response could have more than one
                    Bill[] paidA = new Bill[paidL.Count];
                    for (int p = 0; p < paidL.Count; p++) {
                        try {
                            paidA[p] = new Bill(paidL[p], CurrentSession);
                        } catch(Exception) {
                        }
                    }
                    return paidA;
                } else {
                    // Null means the query gave back no node list; an empty array means it ran but
                    // matched nothing.
                    return null;
                }
            } catch (Exception exc) {
                throw new DALROTIX.DALROTIXException(3010, "Cannot create a list of Bills", exc);
            }
        }

        /// <summary>
        /// Creates a DALROTIXQuickItemReceipt data set from the item lines of the bills found
        /// </summary>
        /// <param name="qryFilter">Used to find the object(s)</param>
        /// <returns>DALROTIXQuickItemReceipt object</returns>
        public DALROTIXQuickItemReceipt Receipts(params Filter[] qryFilter) {
            DALROTIXQuickItemReceipt ds = new DALROTIXQuickItemReceipt();
            try {
                Bill[] all = List(qryFilter);
                if (all != null) {
                    // List can return null slots, so a bill that failed to load would throw here
                    // and end up as error 3011.
                    foreach (Bill order in all) {
                        List<BillDetail> details = order.ItemLines;
                        foreach (BillDetail detail in details) {
                            // Each item line gives one row with the bill's header fields copied
                            // in, so a bill with 3 lines makes 3 rows that share TxnID.
                            DALROTIXQuickItemReceipt.ItemReceiptDataRow row1 = ReceiptRow(ds, order, detail);
                            ds.ItemReceiptData.Rows.Add(row1);
                        }
                    }
                }
            } catch (System.Exception exc2) {
                throw new DALROTIXException(3011, "Cannot create a Bill DataSet", exc2);
            }
            return ds;
        }

        /// <summary>
        /// Creates a row for a DataSet_1
        /// </summary>
        /// <param name="dsData">Current data set</param>
        /// <param name="sourceReceipt">Bill supplying the header data</param>
        /// <param name="sourceDetail">Bill line supplying the detail data</param>
        protected static DALROTIXQuickItemReceipt.ItemReceiptDataRow ReceiptRow(
                DALROTIXQuickItemReceipt dsData, Bill sourceReceipt, BillDetail sourceDetail) {

            // This set is never used; the row comes from dsData, and the caller must still add it
            // to the table.
            DALROTIXQuickItemReceipt ds = new DALROTIXQuickItemReceipt();
            DALROTIXQuickItemReceipt.ItemReceiptDataRow recpRow = dsData.ItemReceiptData.NewItemReceiptDataRow();

            // . Recpt first

            recpRow.TxnID = sourceReceipt.ID;
            recpRow.TxnNumber = sourceReceipt.TxnNumber;
            recpRow.Vendor = sourceReceipt.Vendor;
            recpRow.APAccount = sourceReceipt.APAccount;
            recpRow.TransDate = sourceReceipt.TxnDate;
            recpRow.TotalAmount = sourceReceipt.AmountDue;
            recpRow.RefNumber = sourceReceipt.FullName;
            recpRow.Memo = sourceReceipt.Memo;

            // . Now detail

            recpRow.ItemID = sourceDetail.ItemID;
            recpRow.ItemDescription = sourceDetail.Description;
            recpRow.Quantity = sourceDetail.Quantity;
            recpRow.Cost = sourceDetail.Cost;
            recpRow.Amount = sourceDetail.Amount;
            recpRow.Customer = sourceDetail.Customer;
            recpRow.Class = sourceDetail.Class;
            recpRow.BillableStatus = sourceDetail.BillableStatus.ToString();

            return recpRow;
        }
    }
}
