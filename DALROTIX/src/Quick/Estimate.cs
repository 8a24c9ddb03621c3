/*
 * Estimate represents an estimate transaction that is read from and written to the accounting
 * service as XML, and it builds on the shared Order behaviour. Reading starts with Query (List and
 * TxnList). Each EstimateRet node goes to the private constructor, which calls TransferIn;
 * TransferInRest then handles IsActive and the line elements. Writing goes through AddOrUpdate: it
 * builds an add or modify request, appends header fields and optionally the detail lines, then
 * sends it through the session. When UpdateAfterWrite is set, it reloads this object from the
 * returned EstimateRet. The detail lines in detailLines are EstimateDetail objects, and
 * SortDetails can reorder them before a write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
    public class Estimate : Order
    {
        #region Constructors

        /// <summary>
        /// Starts from cleared defaults, so IsActive begins true.
        /// </summary>
        public Estimate(Session inSession)
            : base(inSession) { Clear(); }

        /// <summary>
        /// Used for query results: the object is filled only from the given XML node.
        /// </summary>
        private Estimate(XmlNode inData, Session inSession)
            : base(inSession) { TransferIn(inData); }

        #endregion // Constructors

        #region QuickBooks native methods

        protected override String QueryRequest() { return "EstimateQueryRq"; }
        protected override String QueryResponse() { return "EstimateQueryRs"; }
        public override enObjectType ObjectType() { return enObjectType.Estimate; }
        protected override enObjectClass ObjectClass() { return enObjectClass.Transaction; }
        #endregion // QuickBooks native methods

        #region Object overrides

        /// <summary>
        /// A non-null node with any name other than EstimateRet is ignored and leaves the object
        /// unchanged. A null node is still passed to the base class.
        /// </summary>
        protected override void TransferIn(XmlNode inData)
        {
            if ( inData != null && !(inData.Name.Equals("EstimateRet")) ) {
                return;
            }
            base.TransferIn(inData);
        }

        /// <summary>
        /// Only the exact text "true" sets IsActive; any other value, including "True", clears it.
        /// Line groups and single lines both become EstimateDetail entries keyed to the current ID.
        /// An exception is logged rather than thrown, so one bad child element doesn't stop the
        /// rest of the load.
        /// </summary>
        protected override void TransferInRest(XmlNode xnodeRet)
        {
            try {
                if ( xnodeRet.Name.Equals("IsActive") ) {
                    if ( xnodeRet.InnerText == "true" ) {
                        IsActive = true;
                    } else {
                        IsActive = false;
                    }
                } else if ( xnodeRet.Name.Equals("EstimateLineGroupRet") ) {
                    EstimateDetail e = new EstimateDetail(ID, xnodeRet, localSession);
                    detailLines.Add(e);
                } else if ( xnodeRet.Name.Equals("EstimateLineRet") ) {
                    EstimateDetail ed = new EstimateDetail(ID, xnodeRet, localSession);
                    detailLines.Add(ed);
                }
            } catch ( Exception ex ) {
                DALROTIXInfo.CurrentLogger.logError(ex.Message);
            }
        }

        protected override void Clear()
        {
            // The base reset runs first, so the IsActive default set afterwards is not
            // overwritten.
            base.Clear();
            IsActive = true;
        }

        /// <summary>
        /// Compares the session's supported version against MinLevel, the same level that Query
        /// passes on.
        /// </summary>
        public override Boolean PassMinLevel() { return CurrentSession.VersionTest(MinLevel()); }

        public static double MinLevel() { return (2.0); }

        #endregion // Object overrides

        #region Internal implementation

        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            return Query(MinLevel(), inFilter);
        }

        /// <summary>
        /// Extends the base invoice data row with the estimate-only IsActive flag.
        /// </summary>
        public override DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            DALROTIXQuickInvoice.InvoiceDataRow row = base.OrderRow(dsOrder, loop);
            row.IsActive = IsActive;

            return row;
        }

        public override void SalesTaxRow(String masterID, DALROTIXQuickInvoice dsOrder, int loop)
        {
            // A new detail bound to masterID gives SalesTaxRowBase an EstimateDetail to work with,
            // so sales-tax rows use the estimate line type.
            EstimateDetail Estimate = new EstimateDetail(masterID, localSession);
            SalesTaxRowBase(Estimate, dsOrder, loop);
        }

        public override String ClassName() { return "Estimate"; }
        public override enQBProduct QBProductRequired() { return enQBProduct.Pro; }

        /// <summary>
        /// Returns null when the query yields nothing, but a non-null array always has one slot per
        /// result node. A slot stays null when that node fails to construct, so callers must check
        /// each entry. Failures outside the per-item loop are logged and rethrown as error 3061.
        /// </summary>
        public new Estimate[] List(params Filter[] inFilter)
        {
            try {
                Estimate[] estimates;
                System.Xml.XmlNodeList qryResult = Query(inFilter);
                if ( qryResult != null ) {
                    estimates = new Estimate[qryResult.Count];
                    for ( int loop = 0; loop < qryResult.Count; loop++ ) {
                        try {
                            estimates[loop] = new Estimate(qryResult[loop], localSession);
                        } catch { }
                    }
                    return estimates;
                } else {
                    return null;
                }
            } catch ( System.Exception ex ) {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(this, 3061, "Cannot create a list of estimates", ex);
            }
        }

        /// <summary>
        /// Each line inherits this estimate's AllowAddDataExt before it appends itself under the
        /// same request element. Because of this, lines must be added after the header fields.
        /// </summary>
        private void AddOrUpdateDetails(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
        {
            if ( DetailLines == null || DetailLines.Count < 1 ) {
                return;
            }
            foreach ( DALROTIX.Quick.EstimateDetail detail in DetailLines ) {
                detail.AllowAddDataExt = AllowAddDataExt;
                detail.AddOrUpdate(addIt, xdocRequest, xelmInvoiceNode);
            }
        }

        public override void AddComment(string description)
        {
            detailLines.Add(NewComment(description));
        }

        /// <summary>
        /// Builds a comment line tied to the current ID. AddComment appends it; here it is only
        /// returned.
        /// </summary>
        public override OrderDetail NewComment(string description)
        {
            EstimateDetail estimateDetail = new EstimateDetail(ID, localSession);
            estimateDetail.Description = description;
            estimateDetail.LineItemType = enObjectType.Comment;
            return estimateDetail;
        }

        /// <summary>
        /// Orders lines by subtotal section, then item name, then original position. The counter is
        /// incremented both before and after each subtotal line. For lines Widget, Bolt, a subtotal
        /// and Nut, the counters are 0, 0, 1, 2. The sorted order is then Bolt, Widget, the
        /// subtotal, Nut, so lines never cross a subtotal. The trailing Recs index keeps every key
        /// unique when names repeat.
        /// </summary>
        public override void SortDetails()
        {
            int Recs = 0;
            int Loop = 0;
            int subtotalCtr = 0;
            string itemName;
            SortedList slDetails = new SortedList();
            if ( DetailLines == null ) {
                DALROTIXInfo.CurrentLogger.logCritical("Estimate SortDetails has null DetailLines");
                return;
            }

            // With zero or one line there is nothing to reorder, and the existing IDs are kept.
            if ( DetailLines.Count < 2 ) {
                return;
            }
            foreach ( DALROTIX.Quick.EstimateDetail detail in DetailLines ) {

                if ( detail.LineItemType == enObjectType.Subtotal ) {
                    subtotalCtr++;
                }
                // Fixed-width padding (6, 40, 6 characters) keeps the string keys sorting field by
                // field.
                itemName = string.Format("{0,6:G}{1,-40}{2,6:G}", subtotalCtr, detail.ItemRefName, Recs);
                slDetails.Add(itemName, detail);
                if ( detail.LineItemType == enObjectType.Subtotal ) {
                    subtotalCtr++;
                }

                Recs++;
            }

            // Replacing the list and setting every line's ID to "-1" applies to all lines once
            // sorting has run.
            detailLines = new ArrayList();
            Loop = 0;
            while ( Loop < Recs ) {
                DALROTIX.Quick.EstimateDetail detail = (DALROTIX.Quick.EstimateDetail)slDetails.GetByIndex(Loop);
                detail.SetID("-1");
                detailLines.Add(detail);
                Loop++;
            }
        }

        public override Boolean Add(String orderNumber, out string message)
        {
            // A null or empty order number keeps the existing name. Details are always included
            // when adding.
            if ( orderNumber != null && orderNumber.Length > 0 ) {
                SetName(orderNumber);
            }
            return AddOrUpdate(true, true, out message);
        }
        /// <summary>
        /// This overload sends only the header fields; the detail lines are left out.
        /// </summary>
        public Boolean Update(out string message) { return Update(false, out message); }
        public override Boolean Update(Boolean updateDetails, out string message) { return AddOrUpdate(false, updateDetails, out message); }

        /// <summary>
        /// Returns false with a message when EditSequence is missing or the session's Response call
        /// fails. Other errors are logged and rethrown with code 3062 while building or sending, or
        /// with code 3060 while reloading.
        /// </summary>
        private Boolean AddOrUpdate(Boolean addIt, Boolean doDetails, out string message)
        {
            XmlDocument responseDoc;
            XmlNodeList resultList;
            try {
                XmlDocument xdocRequest;
                XmlElement xelmInvoiceNode;

                String rqType;
                String rqTop;
                String rsName;

                double minSingleLevel = 3.0;

                if ( addIt ) {
                    rqType = "EstimateAddRq";
                    rqTop = "EstimateAdd";
                    rsName = "EstimateAddRs";
                } else {
                    rqType = "EstimateModRq";
                    rqTop = "EstimateMod";
                    rsName = "EstimateModRs";
                }

                // The request element returned here is the parent that every later field is
                // appended to.
                xdocRequest = localSession.MakeRequest(rqType, rqTop, out xelmInvoiceNode);

                if ( addIt ) {
                    // AllowBlanks is set on the shared session and is not restored here, so it
                    // also affects later requests on that session. A name of a single space is
                    // sent as empty.
                    localSession.AllowBlanks = false;
                    if ( FullName == " " ) {
                        SetName("");
                    }
                } else {
                    // A modify request needs both TxnID and EditSequence. Without EditSequence the
                    // method returns false before anything is sent.
                    localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "TxnID", ID);
                    if ( EditSequence == null ) {
                        message = "Cannot update: EditSequence is blank for " + FullName;
                        DALROTIXInfo.CurrentLogger.logInfo(message);
                        return false;
                    }
                    localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "EditSequence", EditSequence);
                }

                // Each AppendRequest call adds a child after the previous one, so this sequence
                // sets the element order of the request.
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "CustomerRef", fldEntity);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "ClassRef", fldClass);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "TemplateRef", fldTemplate);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "TxnDate", TxnDate);
                localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "RefNumber", FullName);
                localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "BillAddress", BillAddress);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "IsActive", IsActive);
                localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "PONumber", fldPONumber);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "TermsRef", fldTerms);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "DueDate", DueDate);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "SalesRepRef", fldSalesRep);
                localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "FOB", FOB);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "ItemSalesTaxRef", fldItemSalesTax);
                localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "Memo", Memo);
                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "CustomerMsgRef", fldCustomerMsg);

                // IsToBeEmailed and Other are only sent when the session's supported version is
                // 6.0 or higher.
                if ( localSession.SupportedVersionNo >= 6.0 ) {
                    Session.AppendRequest(xdocRequest, xelmInvoiceNode, "IsToBeEmailed", IsToBeEmailed);
                }

                Session.AppendRequest(xdocRequest, xelmInvoiceNode, "CustomerSalesTaxCodeRef", fldCustomerSalesTaxCode);
                if ( localSession.SupportedVersionNo >= 6.0 ) {
                    localSession.AppendRequest(xdocRequest, xelmInvoiceNode, "Other", fldOther);
                }
                if ( doDetails ) {
                    AddOrUpdateDetails(addIt, xdocRequest, xelmInvoiceNode);
                }
                // If the response call reports failure, the method returns false and its message
                // is passed back to the caller, while status and fields stay unchanged.
                if ( !localSession.Response(xdocRequest, rsName, FullName, minSingleLevel, out  responseDoc, out  resultList, out message) ) {
                    return false;
                }
            } catch ( Exception ex ) {
                string errorMessage = string.Format("Cannot update estimate: {0}, {1}", FullName, ex.Message);
                DALROTIXInfo.CurrentLogger.logCritical(errorMessage);
                throw new DALROTIXException(this, 3062, errorMessage, ex);
            }

            XmlNode localNode;
            try {
                // Only the first result is reloaded, and only if it is an EstimateRet. Extra
                // results are logged and skipped.
                if ( UpdateAfterWrite && resultList.Count > 0 ) {
                    if ( resultList.Item(0).Name.Equals("EstimateRet") ) {
                        localNode = resultList.Item(0);
                        if ( resultList.Count > 1 ) {
                            DALROTIXInfo.CurrentLogger.logInfo("More than 1 child node");
                        }
                        TransferIn(localNode);
                    }
                }
            } catch ( Exception ex ) {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(this, 3060, "Cannot update Estimate " + FullName, ex);
            }

            // On success the message carries the estimate's name, and the status records whether
            // it was added or changed.
            message = FullName;
            if ( addIt ) {
                currentStatus = enUpdateStatus.Added;
            } else {
                currentStatus = enUpdateStatus.Changed;
            }
            return true;
        }

        /// <summary>
        /// When an EstimateActiveOnly filter is present, inactive estimates are skipped and no rows
        /// are added. Otherwise the base class fills the data set.
        /// </summary>
        public override void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop, params Filter[] qryFilter)
        {
            if ( qryFilter.Length > 0 ) {
                foreach ( Filter filt in qryFilter ) {
                    if ( filt.FilterType == enFilterType.EstimateActiveOnly && !IsActive ) {
                        return;
                    }
                }
            }
            base.AddOrderToDataSet(dsOrder, outerloop, qryFilter);
        }

        /// <summary>
        /// The copy starts from cleared defaults on the given session before the order fields are
        /// transferred into it.
        /// </summary>
        public new static Estimate Copy(Session inSession, Order inOrder)
        {
            Estimate copy = new Estimate(inSession);
            Order.OrderToOrder(inOrder, copy);
            return copy;
        }

        /// <summary>
        /// Uses the static active session, not this instance's session.
        /// </summary>
        protected override Order GetOrder(XmlNode inData)
        {
            return new Estimate(inData, DALROTIX.Quick.Session.ActiveSession);
        }

        new public static SortedList<string, Estimate> TxnList(Session localSession, params Filter[] inFilter)
        {
            System.Collections.Generic.SortedList<String, Estimate> list = new SortedList<String, Estimate>();
            return TxnList(localSession, list, inFilter);
        }

        /// <summary>
        /// Results are added to startingList keyed by ID; a null list is replaced by an empty one.
        /// A duplicate ID makes Add throw; that is logged and the first entry is kept. A failed
        /// query is logged, and the list is returned as it was.
        /// </summary>
        new public static SortedList<string, Estimate> TxnList(Session localSession, SortedList<string, Estimate> startingList, params Filter[] inFilter)
        {
            if ( startingList == null ) {
                startingList = new SortedList<string, Estimate>();
            }
            // A throwaway instance is needed because Query is an instance method.
            Estimate EstimateDummy = new Estimate(localSession);
            try {
                System.Xml.XmlNodeList qryResult = EstimateDummy.Query(inFilter);
                if ( qryResult != null ) {
                    for ( int loop = 0; loop < qryResult.Count; loop++ ) {
                        try {
                            Estimate EstimateTemp = new Estimate(qryResult[loop], localSession);
                            startingList.Add(EstimateTemp.ID, EstimateTemp);
                        } catch ( Exception ex ) {
                            DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        }
                    }
                }
            } catch ( System.Exception ex ) {
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            }
            return startingList;
        }
        #endregion //Internal implementation
    }
}
