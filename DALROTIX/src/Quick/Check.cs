/*
 * Represents a QuickBooks check transaction, read from CheckRet XML and written back through the
 * session as an add request. Clear gives every field a default, and TransferIn rebuilds the object
 * from a returned node. AddOrUpdate builds the request header, lets each expense and item line
 * append itself, and sends the request. When the reply carries a CheckRet, it is fed back through
 * TransferIn so values assigned by QuickBooks, such as TxnNumber and the total, land on the
 * object. List runs the check query and turns each returned node into a Check through the private
 * XML constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DALROTIX;

namespace DALROTIX.Quick
{
    public class Check : BaseFileObject
    {
        /// <summary>
        /// QuickBooks-assigned transaction number; zero until TransferIn reads a TxnNumber element
        /// from a reply or query result.
        /// </summary>
        protected int fldTxnNumber;
        // Optional Ref Numbers must be 16 characters or less, doesn't have to be digits.
        protected FullNameListID fldAccount;
        protected FullNameListID fldPayee;
        protected DateTime fldTxnDate;
        protected double fldAmount;
        protected string fldMemo; // 4095 max chars
        protected Address fldAddress;
        protected bool fldIsToBePrinted;

        // PLEASE NOTE: DALROTIX always uses ItemLines
        private List<BillDetail> itemLines;
        /// <summary>
        /// Both line lists are recreated empty by Clear and filled in TransferIn: expense lines
        /// from ExpenseLineRet children, item lines from ItemLineRet and ItemGroupLineRet children.
        /// </summary>
        private List<BillExpenseDetail> expenseLines;

        /// <summary>
        /// Starts a blank check dated today with empty line lists, ready to be filled and added.
        /// </summary>
        public Check(Session inSession)
            : base("", inSession)
        {
            // new empty record
            Clear();
        }

        /// <summary>
        /// Builds a check from one query result node; List uses it, and TransferIn does its own
        /// Clear first.
        /// </summary>
        private Check(XmlNode inData, Session inSession)
            : base("", inSession)
        {
            // fill the record with inData
            TransferIn(inData);
        }
        public DateTime TxnDate
        {
            get { return fldTxnDate; }
            set { fldTxnDate = value; }
        }
        /// <summary>
        /// Only QuickBooks knows the next available number for a checks.
        /// The Update command will return the QuickBooks number.
        /// </summary>
        public int TxnNumber
        {
            get { return fldTxnNumber; }
        }

        public string Payee
        {
            get { return fldPayee.FullName; } // any Vendor or Employee will do
            set
            {
                // The new reference is built from the name alone, and DALROTIXConvert.maxString
                // limits it to 41 characters.
                fldPayee = new FullNameListID(DALROTIXConvert.maxString(value, 41));
            }
        }
        /// <summary>
        /// Account Name or Path->Accoutn Name
        /// </summary>
        public string Account
        {
            get { return fldAccount.FullName; } // any account will do
            set
            {
                // As with Payee, a new reference is built from the name alone, here limited to 159
                // characters.
                fldAccount = new FullNameListID(DALROTIXConvert.maxString(value, 159));
                // this should be checked to make sure it is a Bank Account
                // but it is unlikely they will use any other Account
            }
        }

        /// <summary>
        /// Total of the items and expense lines on the check
        /// </summary>
        public double Amount
        {
            // Not computed locally: it stays 0 from Clear until TransferIn reads an Amount element
            // from QuickBooks.
            get { return fldAmount; }
        }
        public string Memo
        {
            get { return fldMemo; }
            // The text passes through maxString with a 4095 limit before it is stored.
            set { fldMemo = DALROTIXConvert.maxString(value, 4095); }
        }
        public Address CheckAddress
        {
            get { return fldAddress; }
            set { fldAddress = value; }
        }
        public bool IsToBePrinted
        {
            get { return fldIsToBePrinted; }
            set { fldIsToBePrinted = value; }
        }
        /// <summary>
        /// Returns the live list, so callers add lines to it directly. Clear and TransferIn swap in
        /// a new list, so a reference taken before those calls no longer matches the check.
        /// </summary>
        public List<BillDetail> ItemLines
        { get { return itemLines; } }
        public List<BillExpenseDetail> ExpenseLines
        { 
            get 
            {
                return expenseLines; 
            } 
        }

        public override string ClassName()
        {
            return "Check";
        }

        /// <summary>
        /// Left empty, so no custom field definitions are refreshed for this class.
        /// </summary>
        protected override void UpdateCustomFieldDefinitions()
        {
        }

        /// <summary>
        /// Supplies the request and response element names used for check queries.
        /// </summary>
        protected override string QueryRequest()
        {
            return "CheckQueryRq";
        }

        protected override string QueryResponse()
        {
            return "CheckQueryRs";
        }
        public override enObjectType ObjectType()
        {
            return enObjectType.Check;
        }
        /// <summary>
        /// Classed as a transaction, which matches the TxnID that TransferIn reads as the ID.
        /// </summary>
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        /// <summary>
        /// Rebuilds the object from a CheckRet node. Clear runs first, so any field missing from
        /// the node keeps its default. The node is kept in originalData even when it is rejected.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            Clear();
            originalData = inData;

            // A null node, a node with another name, or a node with no children ends here. The
            // cleared defaults remain and the Initialized flag at the end is skipped.
            if (inData == null)
            {
                return;
            }
            if (!inData.Name.Equals("CheckRet"))
            {
                // Check verification
                return;
            }
            if (!inData.HasChildNodes)
            {
                return;
            }

            XmlNodeList nodes = inData.ChildNodes;
            foreach (XmlNode node in nodes)
            {
                // Each child is parsed in its own try, so one bad value is logged and the
                // remaining children are still read; element names not listed here are ignored.
                try
                {
                    if (node.Name.Equals("RefNumber"))
                    {
                        SetName(node.InnerText);                                // this call validates and sets Name
                    }
                    else
                        if (node.Name.Equals("TxnID"))
                    {
                        SetID(node.InnerText);        // this call validates and sets ID
                    }
                    else
                        if (node.Name.Equals("TimeCreated"))
                    {
                        TimeCreated = xmlToDateTime(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("TimeModified"))
                    {
                        TimeModified = xmlToDateTime(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("EditSequence"))
                    {
                        EditSequence = node.InnerText;
                    }
                    else
                        if (node.Name.Equals("TxnNumber"))
                    {
                        fldTxnNumber = xmlToInt(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("PayeeEntityRef"))
                    {
                        fldPayee = new FullNameListID(node);
                    }
                    else
                        if (node.Name.Equals("AccountRef"))
                    {
                        fldAccount = new FullNameListID(node);
                    }
                    else
                        if (node.Name.Equals("TxnDate"))
                    {
                        fldTxnDate = xmlToDateTime(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("Amount"))
                    {
                        fldAmount = xmlToDouble(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("Memo"))
                    {
                        fldMemo = node.InnerText;
                    }
                    else
                        if (node.Name.Equals("Address"))
                    {
                        fldAddress = new Address(node);
                    }
                    else
                        if (node.Name.Equals("IsToBePrinted"))
                    {
                        fldIsToBePrinted = xmlToBool(node.InnerText);
                    }
                    else
                        if (node.Name.Equals("DataExtRet"))
                    {
                        // Each DataExtRet becomes a data extension tied to this object type and
                        // the current ID. That ID only reflects TxnID if the TxnID element came
                        // earlier among the children.
                        DataExtTransaction dET = new DataExtTransaction(node, this.ObjectType(), ID, "");
                        dataExtensions.Add(dET);
                    }
                    else
                        if (node.Name.Equals("ItemGroupLineRet"))
                    {
                        // Group lines and plain item lines both become BillDetail entries in
                        // itemLines, built with BaseID and the local session.
                        itemLines.Add(new BillDetail(BaseID, node, localSession));
                    }
                        else
                            if (node.Name.Equals("ItemLineRet"))
                            {
                                itemLines.Add(new BillDetail(BaseID, node, localSession));
                            }
                            else
                                if (node.Name.Equals("ExpenseLineRet"))
                                {
                                    expenseLines.Add(new BillExpenseDetail(BaseID, node, localSession));
                                }
                }
                catch (Exception eX)
                {
                    DALROTIXInfo.CurrentLogger.logError(eX.Message);
                }
            }
            // Reached only after the whole child loop, including when some children failed and
            // were logged.
            Initialized = true;
        }
        /// <summary>
        /// Resets the base fields first and then every check field. TxnDate defaults to today, so a
        /// new check carries the current date unless it is set.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            itemLines = new List<BillDetail>();
            expenseLines = new List<BillExpenseDetail>();
            fldTxnDate = DateTime.Today;
            fldTxnNumber = 0;
            fldPayee = new FullNameListID();
            fldAccount = new FullNameListID();
            fldAmount = 0.00;
            fldMemo = "";
            fldAddress = new Address();
            fldIsToBePrinted = false;
        }
        /// <summary>
        /// Passes when the session's version test accepts 1.0, the same level Query uses.
        /// </summary>
        public override bool PassMinLevel()
        {
            return CurrentSession.VersionTest(MinLevel());
        }
        public static double MinLevel()
        {
            return 1.0;
        }
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(MinLevel(), inFilter);
        }
        /// <summary>
        /// Declares QuickBooks Pro as the product this class needs.
        /// </summary>
        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// Used to add this object to QuickBooks.  Calls the Session common method to find the QbDocument and RequestElement to use.
        /// </summary>
        public bool Add(out string message)
        {
            // Takes the add path. On success, message receives FullName; on failure, it receives
            // the session's response text.
            return AddOrUpdate(true, out message);
        }
        /// <summary>
        /// Used to update this object in QuickBooks.  Calls the Session common method to find the QbDocument and RequestElement to use.
        /// </summary>
        private bool AddOrUpdate(bool addIt, out string message)
        {
            double useVersion;

            XmlDocument xdocRequest;
            XmlElement xelmRequest;

            XmlDocument xdocResponse;
            XmlNodeList xnodeResponseList;

            string DoThisMsg;
            string DoThisObj;
            string DoThisRsp;

            // addIt chooses the request, object and response element names and the version handed
            // to Response; the add path uses CheckAddRq, CheckAdd and CheckAddRs at version 1.0.
            if (addIt)
            {
                useVersion = 1.0;
                DoThisMsg = "CheckAddRq";
                DoThisObj = "CheckAdd";
                DoThisRsp = "CheckAddRs";

            }
            else
            {
                useVersion = 6.0;
                DoThisMsg = "CheckModRq";
                DoThisObj = "CheckMod";
                DoThisRsp = "CheckModRs";
            }

            try
            {
                // MakeRequest creates the request document and returns, through xelmRequest, the
                // element that every following field is appended under.
                xdocRequest = localSession.MakeRequest(DoThisMsg, DoThisObj, out xelmRequest);

                // handles more than 1 entry
                if (addIt)
                {
                    // The finally block sets AllowBlanks back to true whatever happens, so the
                    // session does not keep this setting after an error or an early return.
                    localSession.AllowBlanks = false;   // can add transaction having blank items
                }
                else
                {
                    localSession.AppendRequest(xdocRequest, xelmRequest, "TxnID", ID);
                    if (EditSequence == null)
                    {
                        message = "Cannot update: EditSequence is blank for " + FullName;
                        return false;
                    }
                    localSession.AppendRequest(xdocRequest, xelmRequest, "EditSequence", EditSequence);
                }
                // The append order fixes the order of child elements in the request: account,
                // payee, reference number (FullName), date, memo, address and print flag, then the
                // detail lines.
                Session.AppendRequest(xdocRequest, xelmRequest, "AccountRef", fldAccount);
                Session.AppendRequest(xdocRequest, xelmRequest, "PayeeEntityRef", fldPayee);
                localSession.AppendRequest(xdocRequest, xelmRequest, "RefNumber", FullName);
                Session.AppendRequest(xdocRequest, xelmRequest, "TxnDate", fldTxnDate);
                localSession.AppendRequest(xdocRequest, xelmRequest, "Memo", fldMemo);
                localSession.AppendRequest(xdocRequest, xelmRequest, "Address", fldAddress);
                Session.AppendRequest(xdocRequest, xelmRequest, "IsToBePrinted", fldIsToBePrinted);

                AddOrUpdateDetails(addIt, xdocRequest, xelmRequest);
                // When Response reports failure, its message is returned unchanged; otherwise
                // xnodeResponseList holds the returned nodes for the second phase.
                if (!localSession.Response(xdocRequest, DoThisRsp, FullName, useVersion, out xdocResponse, out xnodeResponseList, out message))
                {
                    return false;
                }
            }
            catch (DALROTIXException cX)
            {
                // Session errors are rewrapped as 3012, keeping their status code and both XML
                // documents; any other exception becomes 3013.
                string eMsg = string.Format("Cannot add/update Check: {0}, {1}", FullName, cX.Message);
                throw new DALROTIXException(this, 3012, eMsg, cX.StatusCode, cX.SourceDocument, cX.ResultDocument, cX);
            }
            catch (Exception eX)
            {
                string eMsg = string.Format("Cannot add/update Check: {0}, {1}", FullName, eX.Message);
                throw new DALROTIXException(this, 3013, eMsg, eX);
            }

            finally
            {
                localSession.AllowBlanks = true;
            }

            try
            {
                // Only the first returned node is used, and only if it is a CheckRet. An empty
                // list or a different first node leaves the object as it was, yet the call still
                // counts as success.
                if (xnodeResponseList.Count > 0)
                {
                    if (xnodeResponseList.Item(0).Name.Equals("CheckRet"))
                    {
                        XmlNode xItemLine = xnodeResponseList.Item(0);
                        if (xnodeResponseList.Count > 1)
                        {
                            // Note: This happens with the TxnNumber is un-used by the user but the
                            // user still puts something in RefNumber
                            string eMsg = "More than 1 child node";
                            DALROTIXInfo.CurrentLogger.logInfo(eMsg);
                        }
                        // Reloads this object from the reply. This replaces all fields, rebuilds
                        // the line lists, and reads back values such as TxnID, TxnNumber,
                        // EditSequence and Amount when present.
                        TransferIn(xItemLine);
                    }
                }
            }
            catch (Exception eX)
            {
                // Any failure while reading the reply is reported as 3014.
                string eMsg = "Cannot add/update Check " + FullName;
                throw new DALROTIXException(this, 3014, eMsg, eX);
            }

            message = FullName;
            // The status records which kind of write succeeded.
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
        /// Expense lines are appended before item lines, each line writing its own elements under
        /// the given request element; with both lists empty, nothing is added.
        /// </summary>
        private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmBillNode)
        {
            if (itemLines.Count < 1 && expenseLines.Count < 1)
            {
                // ignore
            }
            else
            {
                foreach (BillExpenseDetail be in expenseLines)
                {
                    be.AddOrUpdate(addIt, xdocRequest, xelmBillNode);
                }

                foreach (BillDetail bd in itemLines)
                {
                    bd.AddOrUpdate(addIt, xdocRequest, xelmBillNode);
                }
            }
        }

        /// <summary>
        /// Returns an empty list when Query yields null. A node whose construction throws is
        /// skipped silently, so the list can be shorter than the query result. A failure in Query
        /// itself becomes error 3010.
        /// </summary>
        public List<Check> List(params Filter[] inFilter)
        {
            List<Check> checkList = new List<Check>();

            // return all Checks
            try
            {
                XmlNodeList nl = Query(inFilter);

                if (nl != null)
                {
                    for (int i = 0; i < nl.Count; i++)
                    {
                        try
                        {
                            checkList.Add(new Check(nl[i], CurrentSession));
                        }
                        catch (Exception)
                        {
                            // relax
                        }
                    }
                }

                return checkList;
            }
            catch (Exception eX)
            {
                throw new DALROTIXException(3010, "Cannot create a list of Checks", eX);
            }
        }
    }
}
