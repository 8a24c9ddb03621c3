/*
 * Models a receive-payment transaction and the transactions it is applied to, converting between
 * these objects and the XML exchanged through the session. TransferIn fills a receipt from a
 * returned record, creating a PaymentReceiptDetail for each AppliedToTxnRet child and a
 * DataExtTransaction for each DataExtRet child. TxnList queries receipts and keys them by ID. To
 * save, a caller sets fields, attaches details with AddDetail, then calls Add. Add builds the
 * request, has each detail write its own element, sends it, and reloads the receipt from the
 * returned record. The two detail collections are filled together by TransferIn and AddDetail and
 * emptied together by Clear.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace DALROTIX.Quick
{
    public class PaymentReceipt : BaseFileObject
    {
        private FullNameListID fldCustomer;
        private FullNameListID fldARAccount;
        private DateTime fldTxnDate;
        private int fldTxnNumber;
        private double fldTotalAmount;
        private FullNameListID fldPaymentMethod;
        private string fldMemo;
        private FullNameListID fldDepositToAccount;
        private double fldUnusedPayment;
        private double fldUnusedCredits;
        private bool fldIsAutoApply;
        /// <summary>
        /// The save path iterates details, while _detailList holds the same objects and is the one
        /// exposed through DetailList.
        /// </summary>
        private ArrayList details;
        private List<PaymentReceiptDetail> _detailList;

        #region accessprops
        /// <summary>
        /// Write-only. AddOrUpdate sends this flag only when the receipt has no details.
        /// </summary>
        public bool IsAutoApply
        {
            set { fldIsAutoApply = value; }
        }

        /// <summary>
        /// Read-only; filled only from a returned record in TransferIn.
        /// </summary>
        public double UnusedPayment
        {
            get { return fldUnusedPayment; }
        }

        public double UnusedCredits
        {
            get { return fldUnusedCredits; }
        }

        public string Memo
        {
            // Values pass through maxString with a limit of 4095 before being stored.
            set { fldMemo = DALROTIXConvert.maxString(value, 4095); }
            get { return fldMemo; }
        }

        public DateTime TxnDate
        {
            set { fldTxnDate = value; }
            get { return fldTxnDate; }
        }

        public int TxnNumber
        {
            set { fldTxnNumber = value; }
            get { return fldTxnNumber; }
        }

        /// <summary>
        /// AddDetail adds each detail's Amount to this total. For example, a total of 0 followed by
        /// details of 40 and 60 gives 100. A value set before the details are added is therefore
        /// increased by them.
        /// </summary>
        public double TotalAMount
        {
            set { fldTotalAmount = value; }
            get { return fldTotalAmount; }
        }

        public string PaymentMethod
        {
            // The setter wraps the name in a new FullNameListID. The getter returns an empty
            // string when the field is null.
            set { fldPaymentMethod = new FullNameListID(value); }
            get
            {
                if (fldPaymentMethod == null)
                    return "";
                return fldPaymentMethod.FullName;
            }
        }

        public string DepositToAccount
        {
            set { fldDepositToAccount = new FullNameListID(value); }
            get
            {
                if (fldDepositToAccount == null)
                    return "";
                return fldDepositToAccount.FullName;
            }
        }

        public string Customer
        {
            set { fldCustomer = new FullNameListID(value); }
            get
            {
                if (fldCustomer == null)
                    return "";
                return fldCustomer.FullName;
            }
        }

        /// <summary>
        /// Unlike Customer and the other references, this exposes the FullNameListID itself rather
        /// than its name.
        /// </summary>
        public FullNameListID ARAccount
        {
            set { fldARAccount = value; }
            get { return fldARAccount; }
        }

        public List<PaymentReceiptDetail> DetailList
        {
            get { return _detailList; }
        }
        #endregion

        public PaymentReceipt(Session inSession)
            :
            base("", inSession)
        {
            Clear();
        }

        /// <summary>
        /// Used by TxnList to build a receipt from each queried node.
        /// </summary>
        private PaymentReceipt(XmlNode inData, Session inSession)
            :
            base("", inSession)
        {
            Clear();
            TransferIn(inData);
        }

        public override string ClassName()
        {
            return "PaymentReceipt";
        }

        protected override void UpdateCustomFieldDefinitions()
        {
        }

        /// <summary>
        /// TxnDate defaults to the current time and TxnNumber to -1. Both detail collections are
        /// replaced with empty ones, dropping any details attached earlier.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            fldCustomer = new FullNameListID();
            fldARAccount = new FullNameListID();
            fldTxnDate = DateTime.Now;
            fldTxnNumber = -1;
            fldTotalAmount = 0.0;
            fldPaymentMethod = new FullNameListID();
            fldMemo = "";
            fldDepositToAccount = new FullNameListID();
            fldUnusedPayment = 0.0;
            fldUnusedCredits = 0.0;
            fldIsAutoApply = false;
            details = new ArrayList();
            _detailList = new List<PaymentReceiptDetail>();
        }

        protected override string QueryRequest()
        {
            return "ReceivePaymentQueryRq";
        }

        protected override string QueryResponse()
        {
            return "ReceivePaymentQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.ReceivePayment;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        /// <summary>
        /// Clear runs first and originalData is then kept, so a null or childless node yields a
        /// cleared receipt. Each child is parsed inside its own try block, so a bad value is logged
        /// and the remaining children still load. Unrecognized element names are ignored.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            Clear();
            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;
            XmlNodeList l = inData.ChildNodes;
            PaymentReceiptDetail prd;
            DataExtTransaction et;
            foreach (XmlNode xn in l)
            {
                try
                {
                    if (xn.Name.Equals("RefNumber"))
                        SetName(xn.InnerText);
                    else if (xn.Name.Equals("TxnID"))
                        SetID(xn.InnerText);
                    else if (xn.Name.Equals("TimeCreated"))
                        TimeCreated = xmlToDateTime(xn.InnerText);
                    else if (xn.Name.Equals("TimeModified"))
                        TimeModified = xmlToDateTime(xn.InnerText);
                    else if (xn.Name.Equals("EditSequence"))
                        EditSequence = xn.InnerText;
                    else if (xn.Name.Equals("TxnNumber"))
                        fldTxnNumber = xmlToInt(xn.InnerText);
                    else if (xn.Name.Equals("CustomerRef"))
                        fldCustomer = new FullNameListID(xn);
                    else if (xn.Name.Equals("ARAccountRef"))
                        fldARAccount = new FullNameListID(xn);
                    else if (xn.Name.Equals("TxnDate"))
                        fldTxnDate = xmlToDateTime(xn.InnerText);
                    else if (xn.Name.Equals("TotalAmount"))
                        fldTotalAmount = xmlToDouble(xn.InnerText);
                    else if (xn.Name.Equals("PaymentMethodRef"))
                        fldPaymentMethod = new FullNameListID(xn);
                    else if (xn.Name.Equals("Memo"))
                        fldMemo = xn.InnerText;
                    else if (xn.Name.Equals("DepositToAccountRef"))
                        fldDepositToAccount = new FullNameListID(xn);
                    else if (xn.Name.Equals("UnusedPayment"))
                        fldUnusedPayment = xmlToDouble(xn.InnerText);
                    else if (xn.Name.Equals("UnusedCredits"))
                        fldUnusedCredits = xmlToDouble(xn.InnerText);
                    else if (xn.Name.Equals("AppliedToTxnRet"))
                    {
                        // The detail receives the receipt's current ID as its parent. That ID
                        // comes from TxnID only if TxnID appeared earlier among the children,
                        // because they are handled in document order.
                        prd = new PaymentReceiptDetail(ID, xn, CurrentSession);
                        details.Add(prd);
                        _detailList.Add(prd);
                    }
                    else if (xn.Name.Equals("DataExtRet"))
                    {
                        // Extension data on the receipt itself is recorded with the receipt ID and
                        // an empty child ID.
                        et = new DataExtTransaction(xn, ObjectType(), ID, "");
                        dataExtensions.Add(et);
                    }
                }
                catch (Exception e)
                {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }

        }

        /// <summary>
        /// Queries use MinLevel, which is 1.0.
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(MinLevel(), inFilter);
        }

        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 1.0;
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Links the detail to this receipt, adds its Amount to the total and appends it to both
        /// collections. As a result, the next save writes it as an applied line.
        /// </summary>
        public void AddDetail(PaymentReceiptDetail inDetail)
        {
            inDetail.ParentID = ID;
            TotalAMount += inDetail.Amount;
            details.Add(inDetail);
            _detailList.Add(inDetail);
        }

        //  this is a special routine to deal with the fact that adding and changing this class take different parameters.
        public bool Add(out string message)
        {
            // Only the add path is public; the modify branch of AddOrUpdate is reachable only from
            // within this class.
            return AddOrUpdate(true, out message);
        }

        /// <summary>
        /// An add uses version 1.1 and the ReceivePaymentAdd names, while a modify uses version 6.0
        /// and the ReceivePaymentMod names. Every failure in building or sending the request is
        /// rethrown as a DALROTIXException. A rejected response instead returns false with the
        /// session's message.
        /// </summary>
        private bool AddOrUpdate(bool addIt, out string message)
        {
            double ver;
            XmlDocument pRequestXmlDoc;
            XmlElement records;
            XmlDocument pResponseXmlDoc;
            XmlNodeList invoiceRetList;
            string addMod;
            string addModRq;
            string addModRs;
            if (addIt)
            {
                ver = 1.1;
                addModRq = "ReceivePaymentAddRq";
                addMod = "ReceivePaymentAdd";
                addModRs = "ReceivePaymentAddRs";
            }
            else
            {
                ver = 6.0;
                addModRq = "ReceivePaymentModRq";
                addMod = "ReceivePaymentMod";
                addModRs = "ReceivePaymentModRs";
            }
            // start the request document
            try
            {
                // MakeRequest returns the request document and, through records, the element that
                // every later field is appended to.
                pRequestXmlDoc = localSession.MakeRequest(addModRq, addMod, out records);
                // if this is an existing receipt, we need to pass the txn id and editsequence
                if (addIt)
                {
                    localSession.AllowBlanks = false;              //  for an add, blank fields are not sent
                    // for payment receipts, this has to be a single-blank string
                    if (FullName == " ")
                        SetName("");
                }
                else
                {
                    // A modify must carry TxnID and EditSequence. A null EditSequence returns
                    // false before anything is sent, and the finally block still restores
                    // AllowBlanks.
                    localSession.AppendRequest(pRequestXmlDoc, records, "TxnID", ID);
                    if (EditSequence == null)
                    {
                        message = string.Format("Cannot update: EditSequence is blank for {0}", FullName);
                        return false;
                    }
                    localSession.AppendRequest(pRequestXmlDoc, records, "EditSequence", EditSequence);
                }
                // The elements are appended in the order of these calls, so the order of the calls
                // fixes their order in the request.
                Session.AppendRequest(pRequestXmlDoc, records, "CustomerRef", fldCustomer);
                Session.AppendRequest(pRequestXmlDoc, records, "ARAccountRef", fldARAccount);
                Session.AppendRequest(pRequestXmlDoc, records, "TxnDate", fldTxnDate);
                localSession.AppendRequest(pRequestXmlDoc, records, "RefNumber", FullName);
                localSession.AppendRequest(pRequestXmlDoc, records, "TotalAmount", CCRQConvert.Amount(fldTotalAmount));
                Session.AppendRequest(pRequestXmlDoc, records, "PaymentMethodRef", fldPaymentMethod);
                localSession.AppendRequest(pRequestXmlDoc, records, "Memo", fldMemo);
                Session.AppendRequest(pRequestXmlDoc, records, "DepositToAccountRef", fldDepositToAccount);
                // When details exist, applied lines are written in place of IsAutoApply, so a
                // request never carries both.
                if (details.Count > 0)
                {
                    AddOrUpdateDetails(addIt, pRequestXmlDoc, records);
                }
                else
                {
                    Session.AppendRequest(pRequestXmlDoc, records, "IsAutoApply", fldIsAutoApply);
                }
                // Response sends the request at the chosen version and returns the matching
                // records in invoiceRetList. On failure, status 3120 has its message replaced with
                // a 3703 account-mismatch text that is logged as information.
                if (!localSession.Response(pRequestXmlDoc, addModRs, FullName, ver, out pResponseXmlDoc, out invoiceRetList, out message))
                {
                    if (localSession.StatusCode == 3120)
                    {
                        message = string.Format("Cannot add/update payment receipt: {0}, {1}", "3703",
                            "A/R Account mismatch, cannot find invoice");
                        DALROTIXInfo.CurrentLogger.logInfo(message);
                    }
                    return false;
                }
            }
            catch (DALROTIXException e)
            {
                // Keeps the inner status code and the source and result documents, and wraps them
                // under code 3700.
                string emes = string.Format("Cannot add/update payment receipt: {0}, {1}", FullName, e.Message);
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw new DALROTIXException(this, 3700, emes,
                    e.StatusCode, e.SourceDocument, e.ResultDocument, e);
            }
            catch (System.Exception e)
            {
                // Any other exception is wrapped under code 3701 without request or response
                // documents.
                string emes = string.Format("Cannot add/update payment receipt: {0}, {1}", FullName, e.Message);
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw new DALROTIXException(this, 3701, emes, e);
            }
            finally
            {
                // Runs after success, the early EditSequence return and every exception, so blank
                // fields are allowed again once an add has finished.
                localSession.AllowBlanks = true;
            }
            try
            {
                // Reloads from the first ReceivePaymentRet so that ID, EditSequence and the totals
                // match the stored record. TransferIn clears first, so both detail collections are
                // rebuilt from the response.
                if (invoiceRetList.Count > 0 && invoiceRetList.Item(0).Name.Equals("ReceivePaymentRet"))
                {
                    XmlNode testRec = invoiceRetList.Item(0);
                    TransferIn(testRec);
                }
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw new DALROTIXException(this, 3023,
                        string.Format("Cannot add/update payment receipt:{0}", FullName), e);
            }
            // On success the message becomes the receipt's RefNumber, and the status records
            // whether it was added or changed.
            message = FullName;

            if (addIt)
                currentStatus = enUpdateStatus.Added;
            else
                currentStatus = enUpdateStatus.Changed;
            return true;
        }

        private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmMasterNode)
        {
            if (details == null || details.Count < 1)
                return;
            // Each detail appends its own AppliedToTxnAdd or AppliedToTxnMod element under the
            // request element, in list order.
            foreach (PaymentReceiptDetail detail in details)
            {
                detail.AddOrUpdate(addIt, xdocRequest, xelmMasterNode);
            }
        }

        /// <summary>
        /// A throwaway receipt is used only to run the query. Each node is then parsed into its own
        /// receipt keyed by ID. A node that fails, or repeats an ID already in the list, is logged
        /// and skipped. A failure of the query itself is logged as critical and the method returns
        /// what has been collected, possibly an empty list, without throwing.
        /// </summary>
        public static SortedList<string, PaymentReceipt> TxnList(Session localSession, params Filter[] inFilter)
        {
            SortedList<string, PaymentReceipt> slist = new SortedList<string, PaymentReceipt>();
            PaymentReceipt newPayment = new PaymentReceipt(localSession);
            try
            {
                XmlNodeList txnList = newPayment.Query(inFilter);
                if (txnList != null)
                {
                    for (int I = 0; I < txnList.Count; I++)
                    {
                        try
                        {
                            PaymentReceipt receiptTxn;
                            receiptTxn = new PaymentReceipt(txnList[I], localSession);
                            slist.Add(receiptTxn.ID, receiptTxn);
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
            return slist;

        }


    }
    /// <summary>
    /// One applied line of a payment receipt. ID holds the TxnID of the transaction the payment is
    /// applied to, and ParentID holds the receipt's ID. Details are built only from a receipt's
    /// AppliedToTxnRet children or by callers, and they are written through the parent's request.
    /// </summary>
    public class PaymentReceiptDetail : BaseFileObject
    {
        #region privatefields
        private string fldParentID;
        private enObjectType fldTxnType;
        private DateTime fldTxnDate;
        private double fldBalanceRemaining;
        private double fldAmount;
        private double fldDiscountAmount;
        private FullNameListID fldDiscountAccount;
        #endregion

        public PaymentReceiptDetail(Session inSession)
            :
            base(" ", inSession)
        {
            Clear();
        }

        /// <summary>
        /// Only an AppliedToTxnRet node is parsed; any other input returns before TransferIn.
        /// </summary>
        internal PaymentReceiptDetail(string masterID, XmlNode inData, Session inSession)
            :
            base(" ", inSession)
        {
            if (inData == null)
                return;
            if (!inData.Name.Equals("AppliedToTxnRet"))
                return;
            TransferIn(inData, masterID);
        }

        #region access props
        public string ParentID
        {
            set { fldParentID = value; }
            get { return fldParentID; }
        }

        public enObjectType TxnType
        {
            set { fldTxnType = value; }
            get { return fldTxnType; }
        }

        public DateTime TxnDate
        {
            set { fldTxnDate = value; }
            get { return fldTxnDate; }
        }

        public double BalanceRemaining
        {
            get { return fldBalanceRemaining; }
        }

        public double Amount
        {
            set { fldAmount = value; }
            get { return fldAmount; }
        }

        public double DiscountAmount
        {
            set { fldDiscountAmount = value; }
            get { return fldDiscountAmount; }
        }

        public string DiscountAccount
        {
            set { fldDiscountAccount = new FullNameListID(value); }
            get
            {
                if (fldDiscountAccount == null)
                    return "";
                return fldDiscountAccount.FullName;
            }
        }
        #endregion
        #region Base class overrides
        protected override void UpdateCustomFieldDefinitions()
        {
        }

        protected override string QueryRequest()
        {
            return "Rq";
        }

        protected override string QueryResponse()
        {
            return "Rs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.ReceivePayment;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // this can't be queried individually
            return null;
        }

        protected override void TransferIn(XmlNode inData)
        {
            // this shouldn't be called.
        }
        #endregion

        /// <summary>
        /// ID starts as "-1" and TxnType as NotSet until a returned record fills them.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            SetID("-1");
            fldParentID = "";
            fldTxnType = enObjectType.NotSet;
            fldTxnDate = DateTime.Now;
            fldBalanceRemaining = 0.0;
            fldAmount = 0.00;
            fldDiscountAmount = 0.0;
            fldDiscountAccount = new FullNameListID();
        }

        /// <summary>
        /// The parent ID is stored before the children are parsed so that extension records can
        /// carry it. Initialized is set at the end even if some children failed to parse and were
        /// logged.
        /// </summary>
        protected void TransferIn(XmlNode inData, string inParentID)
        {
            Clear();
            fldParentID = inParentID;
            originalData = inData;
            if (inData == null)
                return;
            if (!inData.HasChildNodes)
                return;
            XmlNodeList l = inData.ChildNodes;
            DataExtTransaction et;
            foreach (XmlNode xn in l)
            {
                try
                {
                    if (xn.Name.Equals("TxnID"))
                        SetID(xn.InnerText);
                    else if (xn.Name.Equals("RefNumber"))
                        SetName(xn.InnerText);
                    else if (xn.Name.Equals("TxnType"))
                        fldTxnType = Enum<enObjectType>.Parse(xn.InnerText);
                    else if (xn.Name.Equals("TxnDate"))
                        fldTxnDate = DALROTIXConvert.ToDateTime(xn.InnerText);
                    else if (xn.Name.Equals("BalanceRemaining"))
                        fldBalanceRemaining = xmlToDouble(xn.InnerText);
                    else if (xn.Name.Equals("Amount"))
                        fldAmount = xmlToDouble(xn.InnerText);
                    else if (xn.Name.Equals("DiscountAmount"))
                        fldDiscountAmount = xmlToDouble(xn.InnerText);
                    else if (xn.Name.Equals("DiscountAccountRef"))
                        fldDiscountAccount = new FullNameListID(xn);
                    else if (xn.Name.Equals("DataExtRet"))
                    {
                        // Extension data is recorded under the parent receipt's ID together with
                        // this line's transaction ID.
                        et = new DataExtTransaction(xn, ObjectType(), fldParentID, ID);
                        dataExtensions.Add(et);
                    }
                }
                catch (Exception e)
                {
                    DALROTIXInfo.CurrentLogger.logError(e.Message);
                }
            }
            Initialized = true;
        }

        /// <summary>
        /// Creates an AppliedToTxnAdd element for an add or AppliedToTxnMod for a modify, appends
        /// it to the master element, and fills it with TxnID and PaymentAmount. The discount fields
        /// follow when a discount is present.
        /// </summary>
        internal void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmMasterNode)
        {
            string addMod;
            if (addIt)
                addMod = "AppliedToTxnAdd";
            else
                addMod = "AppliedToTxnMod";
            XmlElement xmlApplied = xdocRequest.CreateElement(addMod);
            xelmMasterNode.AppendChild(xmlApplied);
            // An empty ID is sent as "-1" rather than as an empty TxnID.
            if (ID == "")
                SetID("-1");
            localSession.AppendRequest(xdocRequest, xmlApplied, "TxnID", ID);
            // CCRQConvert.Amount formats the amount before it is added as PaymentAmount.
            localSession.AppendRequest(xdocRequest, xmlApplied, "PaymentAmount", CCRQConvert.Amount(fldAmount));
            if (fldDiscountAmount != 0.00)          //  only add if a discount was taken
            {
                localSession.AppendRequest(xdocRequest, xmlApplied, "DiscountAmount", CCRQConvert.Amount(fldDiscountAmount));
                // The discount account is sent only together with a nonzero discount. For example,
                // Amount 95 with DiscountAmount 5 writes both elements, while DiscountAmount 0
                // writes neither.
                Session.AppendRequest(xdocRequest, xmlApplied, "DiscountAccountRef", fldDiscountAccount);
            }

        }

        public override string ClassName()
        {
            return "PaymentReceiptDetail";
        }

        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }

        public static double MinLevel()
        {
            return 1.0;
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

    }
}
