/*
 * Models a credit-memo transaction that loads itself from "CreditMemoRet" XML nodes and writes
 * itself back as Add or Mod requests. TransferIn passes only nodes with that name on to the base
 * Order. TransferInRest handles the child nodes specific to credit memos: the AR account, the
 * remaining credit, and line or line-group nodes, which become CreditMemoDetail entries in
 * detailLines. AddOrUpdate builds a request document through the session and appends header fields
 * in a fixed sequence. Each detail then appends its own line element, the request is sent, and the
 * object can reload itself from the returned node. List and TxnList run one query and build a
 * CreditMemo per returned node, logging a failure on one node without aborting the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
    public class CreditMemo : Order
    {
        /// <summary>
        /// Holds the parsed CreditRemaining value that AmountOpen reports. Clear resets it to 0,
        /// and it stays 0 when a loaded node has no CreditRemaining child.
        /// </summary>
        protected double fldCreditRemaining = 0;

        /// <summary>
        /// Clearing first gives a new memo an empty, non-null ARAccount and zero remaining credit
        /// before any field is set.
        /// </summary>
        public CreditMemo(Session inSession) : base(inSession)
        {
            Clear();
        }

        /// <summary>
        /// Used by List, TxnList and GetOrder to build an instance from a query or write response
        /// node. It skips Clear and relies on TransferIn to fill the fields from the node.
        /// </summary>
        private CreditMemo(XmlNode inData, Session inSession)
            : base(inSession)
        {
            TransferIn(inData);
        }

        public override string ClassName()
        {
            return "Invoice";
        }

        protected override void UpdateCustomFieldDefinitions()
        {
        }
        /// <summary>
        /// The request and response tag names used when credit memos are queried.
        /// </summary>
        protected override string QueryRequest()
        {
            return "CreditMemoQueryRq";
        }

        protected override string QueryResponse()
        {
            return "CreditMemoQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return enObjectType.CreditMemo;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        public override enQBProduct QBProductRequired()
        {
            return enQBProduct.Pro;
        }

        /// <summary>
        /// The open amount of a credit memo is the remaining credit from the last loaded node, not
        /// a value summed from the lines.
        /// </summary>
        public override double AmountOpen
        {
            get { return fldCreditRemaining; }
        }

        /// <summary>
        /// A node with any other name is ignored and the object is left as it was. A null node is
        /// still passed on to the base TransferIn.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            if (inData != null && !inData.Name.Equals("CreditMemoRet"))
            {
                return;
            }
            base.TransferIn(inData);
        }

        protected override void TransferInRest(XmlNode xnodeRet)
        {
            // Each child node is handled on its own. If one fails, for example a non-numeric
            // CreditRemaining, the error is logged here and only that field is skipped, so loading
            // of the remaining children goes on.
            try
            {
                if (xnodeRet.Name.Equals("ARAccountRef"))
                {
                    ARAccount = new FullNameListID(xnodeRet);
                }
                else if (xnodeRet.Name.Equals("CreditRemaining"))
                {
                    // double.Parse uses the invariant culture, so the value does not depend on the
                    // decimal separator of the machine it runs on.
                    fldCreditRemaining = double.Parse(xnodeRet.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (xnodeRet.Name.Equals("CreditMemoLineGroupRet"))
                {
                    // Groups and plain lines both become CreditMemoDetail entries tied to this
                    // memo's ID. The detail's own TransferIn checks the node name and marks
                    // groups.
                    CreditMemoDetail group = new CreditMemoDetail(ID, xnodeRet, localSession);
                    detailLines.Add(group);
                }
                else if (xnodeRet.Name.Equals("CreditMemoLineRet"))
                {
                    CreditMemoDetail line = new CreditMemoDetail(ID, xnodeRet, localSession);
                    detailLines.Add(line);
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        protected override void Clear()
        {
            // ARAccount is reset to an empty reference rather than null, so OrderRow can read
            // ARAccount.FullName without a null check.
            base.Clear();
            ARAccount = new FullNameListID();
            fldCreditRemaining = 0;
        }

        public override bool PassMinLevel()
        {
            // Credit memos need at least the version returned by MinLevel.
            return CurrentSession.VersionTest(MinLevel());
        }

        protected override System.Xml.XmlNodeList Query(params DALROTIX.Quick.Filter[] inFilter)
        {
            // Every query is issued at the MinLevel version.
            return Query(MinLevel(), inFilter);
        }

        public override DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            // Adds the AR account name to the shared invoice row that the base builds for this
            // order.
            DALROTIXQuickInvoice.InvoiceDataRow workRow = base.OrderRow(dsOrder, loop);
            workRow.ARAccount = ARAccount.FullName;
            return workRow;
        }

        public override void SalesTaxRow(string masterID, DALROTIXQuickInvoice dsOrder, int loop)
        {
            // An empty detail tied to masterID gives the shared sales-tax row logic a credit-memo
            // line to fill.
            CreditMemoDetail detail = new CreditMemoDetail(masterID, localSession);
            SalesTaxRowBase(detail, dsOrder, loop);
        }

        public override void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop, params DALROTIX.Quick.Filter[] qryFilter)
        {
            base.AddOrderToDataSet(dsOrder, outerloop, qryFilter);
        }

        protected override Order GetOrder(XmlNode inData)
        {
            // Uses Session.ActiveSession rather than this instance's localSession, so the new memo
            // is bound to whichever session is active at the time of the call.
            return new CreditMemo(inData, Session.ActiveSession);
        }
        /// <summary>
        /// Returns null when the query returns null, and otherwise an array with one slot per node.
        /// A node that throws while loading is logged and leaves its slot null, so three nodes with
        /// a bad second one give [memo, null, memo]. Callers must skip null entries. A failure in
        /// the query itself is logged as critical and rethrown wrapped in a DALROTIXException.
        /// </summary>
        public CreditMemo[] List(params DALROTIX.Quick.Filter[] inFilter)
        {
            try
            {
                CreditMemo[] localItems;

                XmlNodeList xnlRs = Query(inFilter);
                if (xnlRs != null)
                {
                    localItems = new CreditMemo[xnlRs.Count];
                    for (int loop = 0; loop < xnlRs.Count; loop++)
                    {
                        try
                        {
                            localItems[loop] = new CreditMemo(xnlRs[loop], localSession);
                        }
                        catch (Exception ex)
                        {
                            DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        }
                    }
                    return localItems;
                }
                return null;
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(this, 3020, "Cannot create a list of credit memos", ex);
            }
        }

        public bool Update(out string message)
        {
            // The details are left out, so this Mod request changes only the header fields.
            return Update(false, out message);
        }

        public override bool Update(bool updateDetails, out string message)
        {
            return AddOrUpdate(false, updateDetails, out message);
        }

        public override bool Add(string orderNumber, out string message)
        {
            // A non-empty orderNumber becomes the reference number, and an add always includes the
            // detail lines.
            if (orderNumber != null && orderNumber.Length > 0)
            {
                SetName(orderNumber);
            }
            return AddOrUpdate(true, true, out message);
        }

        /// <summary>
        /// Returns false with a message when the request is refused, or when a modify has no
        /// EditSequence. Returns true when the request succeeds. Any exception is logged and
        /// rethrown wrapped in a DALROTIXException.
        /// </summary>
        private bool AddOrUpdate(bool addIt, bool doDetails, out string message)
        {
            double reqVer;

            XmlDocument xdoc;
            XmlElement xelmInvoiceNode;
            XmlDocument xdocRs;
            XmlNodeList xnlRs;

            string reqTagName;
            string workTagName;
            string rsTagName;
            // An add is sent at the MinLevel version, and a modify at a fixed version of 3.0.
            if (addIt)
            {
                reqVer = MinLevel();
                reqTagName = "CreditMemoAddRq";
                workTagName = "CreditMemoAdd";
                rsTagName = "CreditMemoAddRs";
            }
            else
            {
                reqVer = 3.0;
                reqTagName = "CreditMemoModRq";
                workTagName = "CreditMemoMod";
                rsTagName = "CreditMemoModRs";
            }
            try
            {
                xdoc = localSession.MakeRequest(reqTagName, workTagName, out xelmInvoiceNode);

                if (addIt)
                {
                    // Blanks are turned off only while an add is built, and the finally block
                    // turns them back on. A FullName of exactly one space is replaced by an empty
                    // name before RefNumber is appended.
                    localSession.AllowBlanks = false;
                    if (FullName == " ")
                    {
                        SetName("");
                    }
                }
                else
                {
                    // A modify must carry TxnID and EditSequence. A null EditSequence ends the
                    // call with false before anything is sent.
                    localSession.AppendRequest(xdoc, xelmInvoiceNode, "TxnID", ID);
                    if (EditSequence == null)
                    {
                        message = string.Format("Cannot update: EditSequence is blank for {0}", FullName);
                        return false;
                    }
                    localSession.AppendRequest(xdoc, xelmInvoiceNode, "EditSequence", EditSequence);
                }

                // Header fields are appended in this fixed sequence, and reordering these calls
                // changes the element order of the request. TemplateRef is sent only at session
                // version 3 or higher. IsToBeEmailed and Other need version 6 or higher, and the
                // two tax references are sent only when IsUSA is set.
                Session.AppendRequest(xdoc, xelmInvoiceNode, "CustomerRef", fldEntity);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "ClassRef", fldClass);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "ARAccountRef", ARAccount);
                if (localSession.SupportedVersionNo >= 3)
                {
                    Session.AppendRequest(xdoc, xelmInvoiceNode, "TemplateRef", fldTemplate);
                }
                Session.AppendRequest(xdoc, xelmInvoiceNode, "TxnDate", TxnDate);
                localSession.AppendRequest(xdoc, xelmInvoiceNode, "RefNumber", FullName);
                localSession.AppendRequest(xdoc, xelmInvoiceNode, "BillAddress", BillAddress);
                localSession.AppendRequest(xdoc, xelmInvoiceNode, "ShipAddress", ShipAddress);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "IsPending", IsPending);
                localSession.AppendRequest(xdoc, xelmInvoiceNode, "PONumber", PONumber);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "TermsRef", fldTerms);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "DueDate", DueDate);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "SalesRepRef", fldSalesRep);
                localSession.AppendRequest(xdoc, xelmInvoiceNode, "FOB", FOB);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "ShipDate", ShipDate);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "ShipMethodRef", fldShipMethod);

                if (localSession.IsUSA)
                {
                    Session.AppendRequest(xdoc, xelmInvoiceNode, "ItemSalesTaxRef", fldItemSalesTax);
                }
                localSession.AppendRequest(xdoc, xelmInvoiceNode, "Memo", Memo);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "CustomerMsgRef", fldCustomerMsg);
                Session.AppendRequest(xdoc, xelmInvoiceNode, "IsToBePrinted", IsToBePrinted);
                if (localSession.SupportedVersionNo >= 6)
                {
                    Session.AppendRequest(xdoc, xelmInvoiceNode, "IsToBeEmailed", IsToBeEmailed);
                }
                if (localSession.IsUSA)
                {
                    Session.AppendRequest(xdoc, xelmInvoiceNode, "CustomerSalesTaxCodeRef", fldCustomerSalesTaxCode);
                }
                if (localSession.SupportedVersionNo >= 6)
                {
                    localSession.AppendRequest(xdoc, xelmInvoiceNode, "Other", fldOther);
                }
                // Line elements are appended after all header elements inside the same Add or Mod
                // element.
                if (doDetails)
                {
                    AddOrUpdateDetails(addIt, xdoc, xelmInvoiceNode);
                }

                // When Response reports failure, its message is passed out and neither the fields
                // nor currentStatus change.
                if (!localSession.Response(xdoc, rsTagName, FullName, reqVer, out xdocRs, out xnlRs, out message))
                {
                    return false;
                }
            }
            catch (DALROTIXException cex)
            {
                // Errors raised by the session keep their status code and their source and result
                // documents in the wrapped exception. Other exceptions are wrapped without them.
                string msg = string.Format("Cannot add/update credit memo: {0}, {1}", FullName, cex.Message);
                DALROTIXInfo.CurrentLogger.logCritical(msg);
                throw new DALROTIXException(this, 3021, msg, cex.StatusCode, cex.SourceDocument, cex.ResultDocument, cex);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Cannot add/update credit memo: {0}, {1}", FullName, ex.Message);
                DALROTIXInfo.CurrentLogger.logCritical(msg);
                throw new DALROTIXException(this, 3022, msg, ex);
            }
            finally
            {
                // Runs on every exit path, including the early return for a missing EditSequence.
                localSession.AllowBlanks = true;
            }

            XmlNode xnetCreditMemoResponse;
            string msg4;
            string msg5;
            try
            {
                // When UpdateAfterWrite is on and the first returned node is a CreditMemoRet, the
                // memo reloads from that stored record. Any extra nodes are only logged.
                if (Order.UpdateAfterWrite && xnlRs.Count > 0 && xnlRs.Item(0).Name.Equals("CreditMemoRet"))
                {
                    xnetCreditMemoResponse = xnlRs.Item(0);
                    if (xnlRs.Count > 1)
                    {
                        msg4 = "More than 1 child node";
                        DALROTIXInfo.CurrentLogger.logInfo(msg4);
                    }
                    TransferIn(xnetCreditMemoResponse);
                }
            }
            catch (Exception ex)
            {
                msg5 = string.Format("Cannot add/update credit memo {0}", FullName);
                DALROTIXInfo.CurrentLogger.logCritical(string.Format("{0} : {1}", msg5, ex.Message));
                throw new DALROTIXException(this, 3023, msg5, ex);
            }
            // On success, message carries the reference number and currentStatus records whether
            // the memo was added or changed.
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

        private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
        {
            // Each detail takes the memo's AllowAddDataExt before writing, so the memo-level
            // setting decides whether line data extensions are sent.
            if (detailLines == null || detailLines.Count < 1)
            {
                return;
            }
            foreach (CreditMemoDetail detail in detailLines)
            {
                detail.AllowAddDataExt = AllowAddDataExt;
                detail.AddOrUpdate(addIt, xdocRequest, xelmInvoiceNode);
            }
        }

        public override void AddComment(string description)
        {
            // The comment line is appended after every existing line.
            detailLines.Add(NewComment(description));
        }

        public override OrderDetail NewComment(string description)
        {
            // A comment line has only a description and the memo's ID.
            CreditMemoDetail tempDetail = new CreditMemoDetail(ID, localSession);
            tempDetail.Description = description;
            tempDetail.LineItemType = enObjectType.Comment;
            return tempDetail;
        }

        /// <summary>
        /// Builds a key for each line from a right-aligned group number, the item name padded to 40
        /// characters, and the original position. The position also keeps keys unique. A subtotal
        /// raises groupnum before and after itself, so it forms its own group and splits the lines
        /// before it from those after it. Example: lines Z, A, subtotal S, C get groups 0, 0, 1, 2
        /// and sort as A, Z, S, C. Item names longer than 40 characters are not cut, so they widen
        /// the key.
        /// </summary>
        public override void SortDetails()
        {
            int loop = 0;
            int newLoop = 0;
            string idx;
            int groupnum = 0;
            SortedList tempLines = new SortedList();

            if (DetailLines == null)
            {
                DALROTIXInfo.CurrentLogger.logCritical("Credit Memo SortDetails has null DetailLines");
                return;
            }

            if (DetailLines.Count < 2)
            {
                return;
            }
            foreach (CreditMemoDetail detail in DetailLines)
            {
                if (detail.LineItemType == enObjectType.Subtotal)
                {
                    groupnum++;
                }
                idx = string.Format("{0,6:G}{1,-40}{2,6:G}", groupnum, detail.ItemRefName, loop);
                tempLines.Add(idx, detail);
                if (detail.LineItemType == enObjectType.Subtotal)
                {
                    groupnum++;
                }
                loop++;
            }
            // Each re-added line gets ID "-1", and a line with that ID sends "-1" as its TxnLineID
            // in a Mod request. A descending sort reverses the whole key order, groups included.
            detailLines = new ArrayList();
            if (SortAscending)
            {
                for (newLoop = 0; newLoop < tempLines.Count; newLoop++)
                {
                    CreditMemoDetail tempDetail = (CreditMemoDetail)tempLines.GetByIndex(newLoop);
                    tempDetail.SetID("-1");
                    detailLines.Add(tempDetail);
                }
            }
            else
            {
                for (newLoop = tempLines.Count - 1; newLoop >= 0; newLoop--)
                {
                    CreditMemoDetail tempDetail = (CreditMemoDetail)tempLines.GetByIndex(newLoop);
                    tempDetail.SetID("-1");
                    detailLines.Add(tempDetail);
                }
            }
        }

        public string[] NameList(params DALROTIX.Quick.Filter[] inFilter)
        {
            // Lists the RefNumber of each credit memo that matches the filters.
            return NameListQuery("RefNumber", null, inFilter);
        }

        public static double MinLevel()
        {
            // Used by PassMinLevel, by Query and as the request version for adds.
            return 2.0;
        }

        /// <summary>
        /// A throwaway instance runs the query, and the results are keyed by transaction ID. A
        /// duplicate ID makes Add throw, which is logged, so the first memo with that ID is kept.
        /// Unlike List, a query failure is only logged, and an empty list is returned instead of an
        /// exception.
        /// </summary>
        public static SortedList<string, CreditMemo> TxnList(Session localSession, params DALROTIX.Quick.Filter[] inFilter)
        {
            SortedList<string, CreditMemo> newCreditMemoList = new SortedList<string, CreditMemo>();
            CreditMemo tempCreditMemo = new CreditMemo(localSession);

            try
            {
                XmlNodeList xnlRs = tempCreditMemo.Query(inFilter);
                if (xnlRs != null)
                {
                    for (int loop = 0; loop < xnlRs.Count; loop++)
                    {
                        try
                        {
                            CreditMemo newCreditMemo = new CreditMemo(xnlRs[loop], localSession);
                            newCreditMemoList.Add(newCreditMemo.ID, newCreditMemo);
                        }
                        catch (Exception ex)
                        {
                            DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
            return newCreditMemoList;
        }
    }
}
