/*
 * Exchanges sales order transactions with QuickBooks. TransferIn accepts only SalesOrderRet nodes
 * and hands them to the Order base. TransferInRest picks out the sales-order-only elements and
 * turns line and group nodes into SalesOrderDetail objects in detailLines. List and TxnList query
 * orders and build one object per returned node. AddOrUpdate builds a SalesOrderAdd or
 * SalesOrderMod request, has each detail line append its own elements, and sends it; when
 * Order.UpdateAfterWrite is set, it reloads this object from the returned SalesOrderRet. The
 * static BOOnly flag is shared by all orders and read by SalesOrderDetail.DetailRow.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace DALROTIX.Quick {
public class SalesOrder : Order {
	// Class ///////////////////////////////////////////////////////////////////
	// Home: Order.cs
	// Description: Holds data relating to a sales order

	// Public properties ///////////////////////////////////////////////////////

    private static bool boOnly;
    /// <summary>
    /// Process-wide switch. When true, SalesOrderDetail.DetailRow reduces each exported row's
    /// quantity by what is already invoiced, so only the uninvoiced remainder appears.
    /// </summary>
    public static bool BOOnly{
        get {return boOnly;}
        set { boOnly = value;}
    }



    // Constructors ////////////////////////////////////////////////////////////

    public SalesOrder (Session inSession) : base(inSession) {
        Clear();
    }

    /// <summary>
    /// Builds an order from a query result node; used by List, TxnList and GetOrder.
    /// </summary>
    private SalesOrder (XmlNode inData, Session inSession) : base(inSession) {
        TransferIn(inData);
    }

    // Public methods //////////////////////////////////////////////////////////
    
    public override string ClassName () {
        return "SalesOrder";
    }    
    protected override string QueryRequest() { return "SalesOrderQueryRq"; }
    protected override string QueryResponse() { return "SalesOrderQueryRs"; }
    
    public override enObjectType ObjectType()
    {
        return enObjectType.SalesOrder;
    }

    protected override enObjectClass ObjectClass() {
        return enObjectClass.Transaction;
    }
    
    protected override void TransferIn (XmlNode inData) { // Imports order data from QuickBooks response
        // A non-null node with any other name is ignored and leaves the object as it was. A null
        // node still goes to the base.
        if(inData != null && !inData.Name.Equals("SalesOrderRet"))
        {
            return;
        }
        base.TransferIn(inData);
    }

    protected override void TransferInRest(XmlNode xnodeRet)
    {
        try
        {
            if (xnodeRet.Name.Equals("IsManuallyClosed"))
            {
                // Only the exact text "true" sets the flag; any other text, such as "1" or "True",
                // clears it.
                if (xnodeRet.InnerText == "true")
                {
                    IsManuallyClosed = true;
                }
                else
                {
                    IsManuallyClosed = false;
                }
            }
            else if (xnodeRet.Name.Equals("IsFullyInvoiced"))
            {
                if (xnodeRet.InnerText == "true")
                {
                    IsFullyInvoiced = true;
                }
                else
                {
                    IsFullyInvoiced = false;
                }
            }
            else if (xnodeRet.Name.Equals("SalesOrderLineGroupRet"))
            {
                // Group and plain lines are both stored as SalesOrderDetail tied to this order's
                // ID. The detail itself tells the two apart by node name and marks groups.
                SalesOrderDetail group = new SalesOrderDetail(ID, xnodeRet, localSession);
                detailLines.Add(group);
            }
            else if (xnodeRet.Name.Equals("SalesOrderLineRet"))
            {
                SalesOrderDetail line = new SalesOrderDetail(ID, xnodeRet, localSession);
                detailLines.Add(line);
            }
        }
        catch (Exception ex)
        {
            // Errors are logged as critical and not rethrown.
            DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
        }
    }
        
    protected override void Clear () {
        base.Clear();
    }	
	

    // Overrides ///////////////////////////////////////////////////////////////
	
	// test to see if the current version QuickBooks can access this
	public override bool PassMinLevel() { return CurrentSession.VersionTest(MinLevel()); }
	// the minimum level at which this object (for all methods that use it) can be accessed
    public static double MinLevel() { return 2.0; }
    
    protected override XmlNodeList Query(params Filter[] inFilter) {
        // Passes MinLevel (2.0) as the SDK level for the query.
        return Query(MinLevel(), inFilter);
    }
    
    
    public override void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop, params Filter[] qryFilter) {
        base.AddOrderToDataSet(dsOrder, outerloop, qryFilter);
    }
	
	
	public override void SalesTaxRow(String masterID, DALROTIXQuickInvoice dsOrder, int loop) {
        // The tax row is a new detail keyed to masterID; SalesTaxRowBase fills it from the data
        // set row at loop.
        SalesOrderDetail salesTaxRow = new SalesOrderDetail(masterID, localSession);
        
        SalesTaxRowBase(salesTaxRow, dsOrder, loop);
	}
	
	protected override Order GetOrder(XmlNode inData) {
        // Builds the order on Session.ActiveSession rather than on this object's localSession.
        return new SalesOrder (inData, Session.ActiveSession);		
	}
    
	public override enQBProduct QBProductRequired() {
		// this object requires Pro for all operations
		return enQBProduct.Pro;
	}

    // Methods /////////////////////////////////////////////////////////////////
    
    public SalesOrder[] List (params Filter[] inFilter) {
        try {
            SalesOrder[] output;
            XmlNodeList orders = Query(inFilter);
            if (orders != null) {
                // The array is sized to the node count before conversion. A node that fails to
                // convert is swallowed and leaves a null entry at its index, so callers have to
                // allow nulls.
                output = new SalesOrder[orders.Count];
                for (int loop = 0; loop < orders.Count; loop++) {
                    try {
                        output[loop] = new SalesOrder(orders[loop], localSession);
                    }
                    catch {}
                }
                return output;
			} else {
                // A null query result gives null, not an empty array.
                return null;
			}
		}
        catch (Exception ex) {
            DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
            // Any other failure is logged and rethrown with code 3070.
            throw new DALROTIXException(this, 3070,
                "Cannot create a list of sales orders", ex);
		}
    }
    
    private void AddOrUpdateDetails (bool addIt,
        XmlDocument xdocRequest, XmlElement xelmInvoiceNode){
            
        // Nothing is appended when there are no lines; a null list and an empty list are treated
        // alike.
        if (this.detailLines == null || this.detailLines.Count < 1) {
            return;
        }

        foreach (SalesOrderDetail line in this.detailLines) {
            // Each line takes this order's AllowAddDataExt before writing, so lines send data
            // extensions only when the order allows them.
            line.AllowAddDataExt = this.AllowAddDataExt;
            line.AddOrUpdate(addIt, xdocRequest, xelmInvoiceNode);
        }
    }

	public override void AddComment(string description) {
        this.detailLines.Add(NewComment(description));
	}

	public override OrderDetail NewComment(string description) {
        // Comment lines carry only a description. Marking LineItemType as Comment makes
        // SalesOrderDetail.AddOrUpdate leave out ItemRef, quantity, rate and amount.
        SalesOrderDetail comment = new SalesOrderDetail(this.ID, localSession);
        comment.Description = description;
        comment.LineItemType = enObjectType.Comment;
        return comment;
	}
	
	// update or add a sales order in quickbooks, update the list to match what quickbooks has
    public bool Update(out string message) {
		// This overload sends header fields only; detail lines are not written.
		return Update(false, out message);
	}
	
	public override bool Add(string orderNumber, out String message) {
		// A null or empty order number keeps the current name as the RefNumber.
		if (orderNumber != null && orderNumber.Length > 0) {
            SetName(orderNumber);
		}

		// Adding always writes the detail lines as well.
		return this.AddOrUpdate(true, true, out message);
	}
	
	public override bool Update(bool updateDetails, out string message) {
		return AddOrUpdate(false, updateDetails, out message);
	}
        
    // adds or updates quickbooks information with information coded by this
    private Boolean AddOrUpdate(bool addIt, bool doDetails, out string message)
    {
        // Used for test results
        XmlDocument xdocResultsDoc;
        XmlNodeList xnodeResults;
        XmlElement xelmRequest;
        // Minimum SDK level passed to Response for the add or mod call. It is separate from
        // MinLevel, which queries use.
        double minVer = 3.0; 

        // Ready, xdocRequest used to store XML request to QB
        string CMD, CMD2, CMD3;
        // Add and Mod use parallel request, element and response names; the response name is the
        // one passed to Response.
        if (addIt) {
            CMD = "SalesOrderAddRq";  CMD2 = "SalesOrderAdd";  CMD3 = "SalesOrderAddRs";
        }
        else {
            CMD = "SalesOrderModRq"; CMD2 = "SalesOrderMod"; CMD3 = "SalesOrderModRs";
        }

        try
        {
            XmlDocument xdocRequest = localSession.MakeRequest(
                CMD, CMD2, out xelmRequest);

            if (addIt) {
                localSession.AllowBlanks = false;
                // A name that is a single space is cleared to empty before RefNumber is appended.
                if (this.FullName == " ") {
                    SetName("");
                }
            }
            else {
                // A Mod must name the transaction and its EditSequence. When EditSequence is null,
                // the method returns false with a message before anything is sent.
                localSession.AppendRequest(xdocRequest, xelmRequest,
                    "TxnID", this.ID);
                if (this.EditSequence == null) {
                    message = "Cannot update: EditSequence is blank for " + FullName;
                    return false;
                }
                localSession.AppendRequest(xdocRequest, xelmRequest,
                    "EditSequence", this.EditSequence);
            }

            // Header elements are appended in the order written here, which becomes their order in
            // the request. CustomerSalesTaxCodeRef, IsToBeEmailed and Other are included only
            // under the country and version conditions below.
            Session.AppendRequest(xdocRequest, xelmRequest,
                "CustomerRef", this.fldEntity);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "ClassRef", this.fldClass);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "TemplateRef", this.fldTemplate);
            Session.AppendRequest(xdocRequest, xelmRequest, // This will ignore blanks
                "TxnDate", this.TxnDate);
            localSession.AppendRequest(xdocRequest, xelmRequest,
                "RefNumber", this.FullName);
            localSession.AppendRequest(xdocRequest, xelmRequest,
                "BillAddress", this.BillAddress);
            localSession.AppendRequest(xdocRequest, xelmRequest, // Same behavior as QuickBooks 
                "ShipAddress", this.ShipAddress);
            localSession.AppendRequest(xdocRequest, xelmRequest,
                "PONumber", this.fldPONumber);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "TermsRef", this.fldTerms);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "DueDate", this.DueDate);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "SalesRepRef", this.fldSalesRep);
            localSession.AppendRequest(xdocRequest, xelmRequest, // Shipping Point
                "FOB", this.FOB);
            Session.AppendRequest(xdocRequest, xelmRequest, // Shows up in Shipping section
                "ShipDate", this.ShipDate);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "ShipMethodRef", this.fldShipMethod); 
            Session.AppendRequest(xdocRequest, xelmRequest,
                "ItemSalesTaxRef", this.fldItemSalesTax);
            // If it's fully invoiced, IsManuallyClosed can't be added.
            // But we still want to process the detail lines elsewhere
            if (!this.IsFullyInvoiced) {
                Session.AppendRequest(xdocRequest, xelmRequest,
                    "IsManuallyClosed", this.IsManuallyClosed);
            }
            localSession.AppendRequest(xdocRequest, xelmRequest,
                "Memo", this.Memo);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "CustomerMsgRef", this.fldCustomerMsg);
            Session.AppendRequest(xdocRequest, xelmRequest,
                "IsToBePrinted", this.IsToBePrinted);
          // IsToBeEmailed is added only when the session's supported version is 6.0 or later; at
          // 5.0, for example, the element is left out entirely.
          if (localSession.SupportedVersionNo >= 6.0) {
            Session.AppendRequest(xdocRequest, xelmRequest,
                "IsToBeEmailed", this.IsToBeEmailed);
          }
            // CustomerSalesTaxCodeRef is sent only for USA sessions.
            if (localSession.IsUSA) {
                Session.AppendRequest(xdocRequest, xelmRequest, // US Tax MFG
                    "CustomerSalesTaxCodeRef", this.fldCustomerSalesTaxCode);
            }
            if (localSession.SupportedVersionNo >= 6.0) {
                localSession.AppendRequest(xdocRequest, xelmRequest,
                    "Other", this.fldOther);
            }

            // Detail lines are appended after all header elements, so they follow them in the
            // request.
            if (doDetails) {
                AddOrUpdateDetails(addIt, xdocRequest, xelmRequest);
            }

            // When Response returns false, so does this method, passing on Response's message and
            // leaving currentStatus unchanged.
            if (!localSession.Response(xdocRequest, CMD3, FullName, minVer,
                out xdocResultsDoc, out xnodeResults, out message)) {
                return false;
            }

        }
        catch (Exception ex)
        {
            String errorStr = "Cannot update sales order: " + FullName +", "+ ex.Message;
            DALROTIXInfo.CurrentLogger.logCritical(errorStr);
            // Failures while building or sending the request are logged and rethrown with code
            // 3071.
            throw new DALROTIXException(this, 3071, errorStr, ex);
        }

        // Update the Sales Order
        try
        {
            // If we allow updates after write, update object with new version from QuickBooks
            if (Order.UpdateAfterWrite)
            {
                XmlNode response;
                // Only a first result node named SalesOrderRet is read back. With no result, or
                // with a differently named node, the object keeps its current values. Extra nodes
                // are logged and ignored.
                if (xnodeResults.Count > 0 && xnodeResults.Item(0).Name.Equals("SalesOrderRet"))
                {
                    response = xnodeResults.Item(0);
                    if (xnodeResults.Count > 1)
                    {
                        // Not sure whey multiple child nodes are called, but this will allow us to log
                        // it and continue on true
                        DALROTIXInfo.CurrentLogger.logInfo("More than 1 child node");
                    }
                    // TransferIn reloads this order from the node QuickBooks returned.
                    TransferIn(response);
                }
            }
        }
        catch (Exception ex)
        {
            String errorStr = "Cannot update invoice " + FullName;
            DALROTIXInfo.CurrentLogger.logCritical(errorStr + " : " + ex.Message);
            // Failures while reading the response back are logged and rethrown with code 3072.
            throw new DALROTIXException(this, 3072, errorStr, ex);
        }

        // On success, message holds the order's full name rather than a status text.
        message = FullName;

        // Set the status variable for when it updates the ListIndex
        if (addIt)
        {
            // currentStatus records whether the last successful write was an add or a change.
            currentStatus = enUpdateStatus.Added;
        }
        else
        {
            currentStatus = enUpdateStatus.Changed; 
        }
        return true;        
    }

    public override void SortDetails()
    {



        // Sorts by ItemRef.FullName



        int index = 0; int seq = 0; int n1 = 0;
        string fn;
        SortedList tmpSL = new SortedList();

        // A null list is logged as critical and left alone; fewer than two lines need no sorting.
        if (DetailLines == null) {
            DALROTIXInfo.CurrentLogger.logCritical("SalesOrder SortDetails has null DetailLines"); 
            return;
        }
        if (DetailLines.Count < 2) {
            return;
        }
        // Create a sorted list of the Item names from the order

        foreach (SalesOrderDetail line in DetailLines) {
            // seq goes up before and after each subtotal, so a subtotal sits in a group of its
            // own. Sorting by item name therefore never moves a line across a subtotal.
            if (line.LineItemType == enObjectType.Subtotal) {
                seq++;
            }
            // The key is the group number right-aligned in 6 characters, the item name padded to
            // 40, and the original index in 6 characters; the index keeps keys distinct when item
            // names repeat. Example: lines "Z", "A", a subtotal and "B" get groups 0, 0, 1 and 2,
            // and sort to "A", "Z", subtotal, "B".
            fn = String.Format("{0,6:G}{1,-40}{2,6:G}", seq, line.ItemRefName, index);
            tmpSL.Add(fn, line);
            if (line.LineItemType == enObjectType.Subtotal) {
                seq++;
            }
            index++;
        }

        
        // The list is rebuilt in key order from the SortedList.
        detailLines = new ArrayList();
        n1 = 0;
        while ( n1 < index ) {
            SalesOrderDetail line;
            line = (SalesOrderDetail)tmpSL.GetByIndex(n1);
            // Every sorted line gets the ID "-1", so in a later Mod each one is sent with
            // TxnLineID -1 instead of its earlier line ID.
            line.SetID("-1");
            detailLines.Add(line);
            n1++;
        }
    }    

    public static SalesOrder Copy(Session inSession, Order inOrder) {
        SalesOrder newOrder = new SalesOrder(inSession);
        // OrderToOrder copies fields from inOrder, which may be any Order type, into the new sales
        // order.
        Order.OrderToOrder(inOrder, newOrder);

        return newOrder;
    }

    public static SortedList<string, SalesOrder> TxnList (Session localSession, params Filter[] inFilter)
    {
        // this List does not have list filters 
        SortedList<String, SalesOrder> startingList = new SortedList<String, SalesOrder>();
        
        return TxnList (localSession, startingList, inFilter);
    }
    
    
    // The input list can be null, but this allows us to append to an existing
    // list
    public static SortedList<string, SalesOrder> TxnList(Session localSession,
        SortedList<string, SalesOrder> startingList, params Filter[] inFilter) {

        // A null starting list is replaced with a new one. Otherwise orders are added to the
        // caller's list, and that same list is returned.
        if (startingList == null) {
            startingList = new SortedList<String, SalesOrder>();
        }
            
        SalesOrder item = new SalesOrder(localSession);
        try {
            XmlNodeList itemNodes = item.Query(inFilter);
            // Query doesn't return empty, so if this doesn't exist, the error reporting
            // must've happened in query already
            if(itemNodes != null) {
                for (int loop = 0; loop < itemNodes.Count; loop++) {
                    try {
                        SalesOrder t1 = new SalesOrder(itemNodes[loop], localSession);
                        // Keyed by transaction ID. An order whose ID is already in the list makes
                        // Add throw; that is logged and the order is skipped.
                        startingList.Add(t1.ID, t1);
                    }
                    catch (Exception inner_ex) {
                        DALROTIXInfo.CurrentLogger.logError(inner_ex.Message);
                    }
                }
            }
        }
        catch(Exception ex) {
            // Unlike List, a failing query is only logged, and the list is returned with whatever
            // it already held.
            DALROTIXInfo.CurrentLogger.logCritical(ex.Message); 
        }
        
        return startingList;
    }
}
}
