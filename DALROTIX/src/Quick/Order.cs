using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Xml;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Invoice, sales order, credit-memo, purchase order, sales receipt.
    /// </summary>
    public abstract class Order : BaseFileObject
    {
        protected int fldTxnNumber;

        protected FullNameListID fldEntity;
        protected FullNameListID fldClass;
        protected FullNameListID fldTemplate;
        protected FullNameListID fldTerms;
        protected FullNameListID fldSalesRep;
        protected FullNameListID fldShipMethod;
        protected FullNameListID fldItemSalesTax;
        protected FullNameListID fldCustomerMsg;
        protected FullNameListID fldCustomerSalesTaxCode;
        protected String fldPONumber;
        private string fldFOB;
        protected double fldSalesTaxTotal; // sales tax total (USA style)
        protected double fldAppliedAmount; // amount of applied credits
        protected double fldSalesTaxPercentage;
        protected double fldCanTax2Total;   // PST Tax (canada style)
        protected string fldOther;        // Other field

        protected System.Collections.Generic.List<LinkedTxn> _linkedSalesOrderList; // linked sales order
        protected System.Collections.Generic.List<LinkedTxn> _linkedInvoiceList; // linked invoice sales order
        protected System.Collections.Generic.List<LinkedTxn> _linkedEstimateList; // linked estimate
        protected System.Collections.Generic.List<LinkedTxn> _linkedOtherTransactions; // any other linked transaction

        protected System.Collections.ArrayList detailLines;
        private bool formatDataSetForPrinting;
        /// <summary>
        /// add SalesTax as a line item or not?
        /// </summary>
        protected bool addSalesTaxAsLine;

        private bool _allowAddDataExt = false;

        private static bool updateAfterWrite = true;

        protected FullNameListID fldCurrencyRef;
        protected double fldExchangeRate;
        protected double fldBalanceRemainingInHomeCurrency;

        protected static List<ParmletQValue> CustomFieldDefinitions;

        /// <summary>
        /// Constructor for a transaction order
        /// </summary>
        /// <param name="inSession">QuickBooks session</param>
        protected Order(Session inSession)
            : base("", inSession)
        {
            Clear();
        }

        /// <summary>
        /// Overridden to set the base order class
        /// </summary>
        /// <returns>enObjectClass.Transaction</returns>
        override protected enObjectClass ObjectClass()
        {
            return enObjectClass.Transaction;
        }

        /// <summary>
        /// Field definitions are kept static so that they are updated everywhere when a change is made.
        /// </summary>
        /// <param name="inParm">The parameters that contain the field definitions for each object type.</param>
        public static void SetCustomFieldDefinitions(CCRQParmCommon inParm)
        {
            // The definitions are static and shared by every Order instance. OrderDetail is
            // updated from the same parameters, so headers and lines stay in step.
            CustomFieldDefinitions = ParmletQValue.ReportParmList(inParm, enQParmUserType.Order);
            OrderDetail.SetCustomFieldDefinitions(inParm);
        }

        /// <summary>
        /// Field definitions are kept static so that they are updated everywhere when a change is made.
        /// </summary>
        /// <param name="inList">the Field definitions to use for all invoices</param>
        public static void SetCustomFieldDefinitions(List<ParmletQValue> inList)
        {
            CustomFieldDefinitions = inList;
        }

        /// <summary>
        /// Returns the field definitions shared by all orders.
        /// </summary>
        /// <returns>the current field definitions</returns>
        public static List<ParmletQValue> GetCustomFieldDefinitions()
        {
            return CustomFieldDefinitions;
        }

        /// <summary>
        /// Requests default to quering the order
        /// </summary>
        /// <returns>\"Rq\"</returns>
        override protected string QueryRequest()
        {
            return "Rq";
        }

        /// <summary>
        /// Uses the keywork \"Rs\" to parse all query responses
        /// </summary>
        /// <returns>\"Rs\"</returns>
        override protected string QueryResponse()
        {
            return "Rs";
        }

        /// <summary>
        /// Force the object type to \"NotSet\". This is not used internally. A valid
        /// object type needs to be specified in the overridden classes.
        /// </summary>
        /// <returns>enObjectType.NotSet</returns>
        override public enObjectType ObjectType()
        {
            return enObjectType.NotSet;
        }

        // static variable
        public static string FreightItem { get; set; }
        public static bool FreightSet { get; set; }
        public static bool FreightAsLine { get; set; }

        /// <summary>
        /// Transfers all non-detail information into the order object.
        /// For an order, the inData information must contain the tag: \"InvoiceRet\".
        /// </summary>
        /// <param name="inData">function argument</param>
        override protected void TransferIn(XmlNode inData)
        {
            // Clear() resets every field and the detail list first, so one object can be reused
            // for each query result, as DataList does. Detail lines from an earlier order are
            // discarded here.
            Clear();

            originalData = inData;
            // originalData is set before the null checks, so a null or empty node still records
            // what was passed in. The object then stays cleared and Initialized stays false.
            if (inData == null) return;
            if (!inData.HasChildNodes) return;

            XmlNodeList nodeLst = inData.ChildNodes;
            // Each child node is parsed inside its own try. A bad number or date is logged and
            // that single field is skipped, and parsing goes on with the next node. Fields that
            // come before a failing one are kept. Initialized is set to true even if some fields
            // failed.
            foreach (XmlNode n in nodeLst)
            {
                try
                {
                    if (n.Name.Equals("RefNumber")) {
                        SetName(n.InnerText);
                    }
                    else if (n.Name.Equals("TxnID")) {
                        SetID(n.InnerText);
                    }
                    else if (n.Name.Equals("TimeCreated")) {
                        TimeCreated = xmlToDateTime(n.InnerText);
                    }
                    else if (n.Name.Equals("TimeModified")) {
                        TimeModified = xmlToDateTime(n.InnerText);
                    }
                    else if (n.Name.Equals("EditSequence")) {
                        EditSequence = n.InnerText;
                    }
                    else if (n.Name.Equals("TxnNumber")) {
                        // int.Parse and double.Parse use the invariant culture, as the values
                        // in the XML always use a decimal point.
                        fldTxnNumber = int.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("CustomerRef")) {
                        fldEntity = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("ClassRef")) {
                        fldClass = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("TemplateRef")) {
                        fldTemplate = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("TxnDate")) {
                        TxnDate = xmlToDateTime(n.InnerText);
                    }
                    else if (n.Name.Equals("BillAddress")) {
                        BillAddress = new Address(n);
                    }
                    else if (n.Name.Equals("ShipAddress")) {
                        ShipAddress = new Address(n);
                    }
                    else if (n.Name.Equals("PONumber")) {
                        fldPONumber = n.InnerText;
                    }
                    else if (n.Name.Equals("TermsRef")) {
                        fldTerms = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("DueDate")) {
                        DueDate = xmlToDateTime(n.InnerText);
                    }
                    else if (n.Name.Equals("SalesRepRef")) {
                        fldSalesRep = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("FOB")) {
                        FOB = n.InnerText;
                    }
                    else if (n.Name.Equals("ShipDate")) {
                        ShipDate = xmlToDateTime(n.InnerText);
                    }
                    else if (n.Name.Equals("ShipMethodRef")) {
                        fldShipMethod = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("Subtotal")) {
                        SubTotal = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("ItemSalesTaxRef")) {
                        fldItemSalesTax = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("SalesTaxPercentage")) {
                        fldSalesTaxPercentage = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("SalesTaxTotal")) {
                        fldSalesTaxTotal = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("LinkedTxn"))
                    {
                        if (n.HasChildNodes)
                        {
                            LinkedTxn _LinkedTxnList = new LinkedTxn();

                            // parse the current node
                            foreach (XmlNode _tmpNode in n)
                            {
                                if (_tmpNode.Name.Equals("TxnID"))
                                {
                                    _LinkedTxnList.TxnID = _tmpNode.InnerText;
                                }
                                else if (_tmpNode.Name.Equals("TxnType"))
                                {
                                    _LinkedTxnList.SetTxnType(_tmpNode.InnerText);
                                }
                                else if (_tmpNode.Name.Equals("TxnDate"))
                                {
                                    _LinkedTxnList.TxnDate = DALROTIXConvert.ToDateTime(_tmpNode.InnerText);
                                }
                                else if (_tmpNode.Name.Equals("RefNumber"))
                                {
                                    _LinkedTxnList.RefNumber = _tmpNode.InnerText;
                                }
                                else if (_tmpNode.Name.Equals("LinkType"))
                                {
                                    _LinkedTxnList.SetLinkType(_tmpNode.InnerText);
                                }
                                else if (_tmpNode.Name.Equals("Amount"))
                                {
                                    _LinkedTxnList.Amount = xmlToDouble(_tmpNode.InnerText);
                                }
                            }

                            // store the linked transaction
                            if (_LinkedTxnList.TxnType == enObjectType.Invoice) {
                                _linkedInvoiceList.Add(_LinkedTxnList);
                            } else if (_LinkedTxnList.TxnType == enObjectType.SalesOrder) {
                                _linkedSalesOrderList.Add(_LinkedTxnList);
                            } else if (_LinkedTxnList.TxnType == enObjectType.Estimate) {
                                _linkedEstimateList.Add(_LinkedTxnList);
                            } else { // may be not allowed in this case
                                _linkedOtherTransactions.Add(_LinkedTxnList);
                            }
                        }
                    }
                    else if (n.Name.Equals("ExchangeRate"))
                    {
                        fldExchangeRate = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("CurrencyRef"))
                    {
                        fldCurrencyRef = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("BalanceRemainingInHomeCurrency"))
                    {
                        fldBalanceRemainingInHomeCurrency = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("CreditRemainingInHomeCurrency"))
                    {
                        fldBalanceRemainingInHomeCurrency = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("Memo")) {
                        Memo = n.InnerText;
                    }
                    else if (n.Name.Equals("CustomerMsgRef")) {
                        fldCustomerMsg = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("IsToBePrinted"))
                    {
                        // Flags are true only for the exact lower-case text "true". Any other
                        // text, including "1", gives false.
                        if (n.InnerText == "true")
                            IsToBePrinted = true;
                        else
                            IsToBePrinted = false;
                    }
                    else if (n.Name.Equals("IsToBeEmailed"))
                    {
                        if (n.InnerText == "true")
                            IsToBeEmailed = true;
                        else
                            IsToBeEmailed = false;
                    }
                    else if (n.Name.Equals("IsPending"))
                    {
                        if (n.InnerText == "true")
                            IsPending = true;
                        else
                            IsPending = false;
                    }
                    else if (n.Name.Equals("CustomerSalesTaxCodeRef")) {
                        fldCustomerSalesTaxCode = new FullNameListID(n);
                    }
                    else if (n.Name.Equals("Tax1Total")) {
                        GSTTax = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("Tax2Total")) {
                        fldCanTax2Total = double.Parse(n.InnerText, CultureInfo.InvariantCulture);
                    }
                    else if (n.Name.Equals("Other")) {
                        fldOther = n.InnerText;
                    }
                    else if (n.Name.Equals("ExternalGUID")) {
                        _ExternalGUID = n.InnerText;
                    }
                    else if (n.Name.Equals("DataExtRet")) {
                        // The data extension is tied to the ID that is current at this point. It
                        // depends on TxnID having been read earlier among the child nodes;
                        // otherwise it gets the ID that Clear() left.
                        DataExtTransaction dataExt = new DataExtTransaction(n, ObjectType(), ID, "");
                        dataExtensions.Add(dataExt);
                    }
                    else {
                        // Nodes not named above are handed to the derived class, so the subclasses
                        // add only the fields specific to their type.
                        TransferInRest(n);
                    }
                }
                catch (Exception exc)
                {
                    DALROTIXInfo.CurrentLogger.logError(exc.Message);
                }

            }
            Initialized = true;
        }

        /// <summary>
        /// A placeholder for adding extra fields in the overridden classes
        /// </summary>
        /// <param name="xnodeRet">the node containing the additional fields</param>
        protected virtual void TransferInRest(XmlNode xnodeRet)
        {
        }

        /// <summary>
        /// Updates the static fields 
        /// </summary>
        override protected void UpdateCustomFieldDefinitions()
        {
            // Until definitions have been set, instances keep their current field maps.
            if (CustomFieldDefinitions != null)
            {
                SetCustomFieldMaps(CustomFieldDefinitions.ToArray());
            }
        }

        protected virtual void Clear()
        {
            base.Clear();

            OrderMessage = "";

            TxnDate = DateTime.Now;
            fldTxnNumber = 0;
            fldEntity = new FullNameListID();
            fldClass = new FullNameListID();
            fldTemplate = new FullNameListID();
            fldTerms = new FullNameListID();
            fldSalesRep = new FullNameListID();
            fldShipMethod = new FullNameListID();
            fldItemSalesTax = new FullNameListID();
            fldCustomerMsg = new FullNameListID();
            fldCustomerSalesTaxCode = new FullNameListID();
            BillAddress = new Address();
            ShipAddress = new Address();
            IsToBePrinted = false;
            IsToBeEmailed = false;
            IsPending = false;

            fldPONumber = "";
            fldFOB = "";

            Memo = "";

            DueDate = new DateTime(0);
            ShipDate = new DateTime(0);

            SubTotal = 0;

            fldSalesTaxTotal = 0;
            fldAppliedAmount = 0;

            fldSalesTaxPercentage = 0;
            fldOther = "";
            GSTTax = 0;
            fldCanTax2Total = 0;

            _linkedInvoiceList = new System.Collections.Generic.List<LinkedTxn>();
            _linkedSalesOrderList = new System.Collections.Generic.List<LinkedTxn>();
            _linkedEstimateList = new System.Collections.Generic.List<LinkedTxn>();
            _linkedOtherTransactions = new System.Collections.Generic.List<LinkedTxn>() ;

            OrderParameter = "";

            fldBalanceRemainingInHomeCurrency = 0;
            fldCurrencyRef = new FullNameListID();
            fldExchangeRate = 1.0;

            IsManuallyClosed = false;
            IsFullyInvoiced = false;

            LinkedSalesOrder = null;

            SuggestedDiscountDate = new DateTime(0);
            SuggestedDiscountAmount = 0;
            ARAccount = new FullNameListID();

            IsFinanceCharge = false;
            IsPaid = false;

            ClearDetails();
        }

        /// <summary>
        /// returns the name of this object, i.e. for classname \"InvoiceLine\", 
        /// className() returns \"Invoice\"
        /// </summary>
        /// <returns>an overridden value</returns>
        override public string ClassName()
        {
            return "Order";
        }

        public void ClearDetails()
        {
            detailLines = new ArrayList();
        }

        public void AddDetail(OrderDetail inDetail, enObjectType itemType)
        {
            inDetail.OrderID = ID;
            inDetail.LineItemType = itemType;
            detailLines.Add(inDetail);
        }

        public bool Find(string inRefNumber)
        {
            Filter _refFilter = new Filter(enFilterType.RefNumber, inRefNumber);
            return Find(new Filter[] { _refFilter});
        }

        public abstract void AddComment(string description);

        public abstract bool Add(string orderNumber, out string message);

        public abstract bool Update(bool updateDetails, out string message);

        public abstract void SortDetails();

        /// <summary>
        /// Create the Order Dataset with the information related to the customer. For invoices,
        /// the Terms, SalesRep are stored in the invoice. For estimates, the Terms, SalesRep are
        /// not stored, so the customer information is required, including the 
        /// terms and rep.
        /// </summary>
        /// <returns>A dataset with all of the information required to print the invoice</returns>
        public DALROTIXQuickInvoice DataRecord()
        {
            return DataRecord(null);
        }

        /// <summary>
        /// Create the Order Dataset with the information related to the customer. For invoices,
        /// the Terms, SalesRep are stored in the invoice. For estimates, the Terms, SalesRep are
        /// not stored, so the customer information is required, including the 
        /// terms and rep.
        /// </summary>
        /// <param name="orderCustomer">Only used for customer information, may be null</param>
        /// <returns>A dataset with all of the information required to print the invoice</returns>
        public DALROTIXQuickInvoice DataRecord(Customer orderCustomer)
        {
            DALROTIXQuickInvoice dsOrder = new DALROTIXQuickInvoice();
            AddOrderToDataSet(dsOrder, orderCustomer, 0);
            return dsOrder;
        }

        /// <summary>
        /// Build a record for one invoice, i.e. 
        /// </summary>
        /// <param name="dsOrder">The entire dataset in process</param>
        /// <param name="orderCustomer">The customer record for this order</param>
        /// <param name="outerloop">index into invoice list</param>
        /// <param name="qryFilter">function argument</param>
        public virtual void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, Customer orderCustomer, int outerloop, params Filter[] qryFilter)
        {
            // get the customer
            if (orderCustomer != null)
            {
                // SearchString escapes the name before it goes into a DataTable Select expression
                // inside single quotes.
                String custFilter = String.Format("CustomerName = '{0}'", DALROTIXConvert.SearchString(orderCustomer.FullName));
                DALROTIXQuickInvoice.CustDataRow[] custRows = (DALROTIXQuickInvoice.CustDataRow[])dsOrder.CustData.Select(custFilter);
                if (custRows.Length < 1)
                {
                    dsOrder.CustData.AddCustDataRow(
                             Customer.CustomerRow(dsOrder, orderCustomer, dsOrder.CustData.Count));
                }
            }

            // get the Invoice record
            AddOrderToDataSet(dsOrder, outerloop, qryFilter);
        } 

        // version for DataSet parameter
        public virtual void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, String customerSearchName, DALROTIXDatasetCustomer customerData, int outerloop, params Filter[] qryFilter)
        {
            // get the customer
            if (customerData != null)
            {
                String custFilter = String.Format("CustomerName = '{0}'", DALROTIXConvert.SearchString(customerSearchName));
                DALROTIXQuickInvoice.CustDataRow[] custRows = (DALROTIXQuickInvoice.CustDataRow[])dsOrder.CustData.Select(custFilter);
                if (custRows.Length < 1)
                {
                    custRows = (DALROTIXQuickInvoice.CustDataRow[])customerData.Data.CustData.Select(custFilter);
                    if (custRows.Length > 0)
                    {
                        dsOrder.CustData.ImportRow(custRows[0]);
                    }
                }
            }

            // get the Invoice record
            AddOrderToDataSet(dsOrder, outerloop, qryFilter);
        }

        // the make-believe abstract version of the code. Not real abstract code.
        public virtual void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop, params Filter[] qryFilter)
        {
            // Freight handling needs a FreightItem name and at least one of the two static
            // switches. These switches are static, so they apply to every order in the process.
            bool freight = false;
            if ((FreightSet || FreightAsLine) && (!DALROTIXConvert.IsBlank(FreightItem)))
                freight = true;

            // Build the order record
            DALROTIXQuickInvoice.InvoiceDataRow row = OrderRow(dsOrder, outerloop);
            dsOrder.InvoiceData.Rows.Add(row);

            // all this code is for constructing the detail records
            try
            {
                DALROTIXQuickInvoice.DetailDataRow freightRow = null;
                bool freightLine = false;

                int idRow = 1;

                // Detail rows are numbered from 1 in their print order. Freight lines skip the
                // numbering, and the sales tax line always takes the next number after the last
                // detail. For example, with 3 items and 1 freight line, the items are rows 1 to 3
                // and tax is row 4.
                if (detailLines.Count > 0)
                {
                    for (int i = 0; i < detailLines.Count; i++)
                    {
                        OrderDetail detail = (OrderDetail)detailLines[i];
                        // A detail whose item name matches FreightItem, ignoring case, is never
                        // printed as its own line. When FreightSet is true, its amount is added to
                        // the header Freight, which OrderRow starts at 0. When FreightAsLine is
                        // true, the amount goes into the Freight column of the row of the nearest
                        // preceding real item, but only if no other freight line came in between.
                        // freightLine is reset afterwards, so a second freight line in a row is
                        // dropped from the line-level total.
                        if (freight && (detail.ItemRefName.ToUpper() == FreightItem.ToUpper()))
                        {
                            if (FreightSet)
                            {
                                row.Freight = row.Freight + detail.Amount;
                            }
                            if (FreightAsLine)
                            {
                                if (freightLine)
                                {
                                    if (freightRow != null)
                                        freightRow.Freight = detail.Amount;
                                }
                            }
                            freightLine = false;
                        }
                        else
                        {
                            detail.FormatDataSetForPrinting = FormatDataSetForPrinting;
                            detail.SetCustomFieldMaps(GetCustomFieldMaps());
                            detail.OrderID = row.OrderID;
                            DALROTIXQuickInvoice.DetailDataRow detailRow = detail.DetailRow(dsOrder, idRow++);
                            if (detailRow != null)
                            {
                                dsOrder.DetailData.Rows.Add(detailRow);
                                freightLine = false;
                                // freightLine is only true right after a real item's row has been
                                // added. Comments and other non-item rows clear it, so freight
                                // that follows a comment is not attached to any detail row.
                                if (FreightAsLine)
                                {
                                    if (detail.IsRealItem)
                                    {
                                        freightLine = true;
                                        freightRow = detailRow;
                                    }
                                }
                            }
                        }
                    }
                }
                // SalesTaxRow runs even when there are no detail lines, so an order with no
                // details can still get a tax row. An exception in any detail stops the remaining
                // details and the tax row; the header row has already been added by then.
                SalesTaxRow(row.OrderID, dsOrder, idRow++);
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
        }


        /// <summary>
        /// derived from sales tax entry
        /// </summary>
        /// <param name="stax"></param>
        /// <param name="dsOrder"></param>
        /// <param name="loop"></param>
        protected void SalesTaxRowBase(OrderDetail stax, DALROTIXQuickInvoice dsOrder, int loop)
        {
            // A tax line is written only when there is a positive sales tax total and
            // addSalesTaxAsLine is set. Its description comes from a SalesTax item with that name
            // or, failing that, a SalesTaxGroup. If neither is found, no line is added at all.
            if (SalesTaxTotal <= 0.0)
                return;

            // should invoice amount include sales tax as a line item?
            if (addSalesTaxAsLine == false)
                return;

            SalesTax _invoiceSalesTax = new SalesTax(localSession);
            if (_invoiceSalesTax.Find(ItemSalesTax))
            {
                stax.Description = _invoiceSalesTax.Description;
            }
            else
            {
                SalesTaxGroup _invoiceSalesTaxGroup = new SalesTaxGroup(localSession);
                if (_invoiceSalesTaxGroup.Find(ItemSalesTax))
                {
                    stax.Description = _invoiceSalesTaxGroup.Description;
                }
                else
                {
                    return;
                }
            }

            // stax is filled in place, so the caller's OrderDetail object is changed even though
            // the row is built from it.
            stax.ItemRefName = ItemSalesTax;
            stax.Amount = SalesTaxTotal;
            stax.RatePercent = SalesTaxPercentage;
            stax.LineItemType = enObjectType.SalesTax;

            stax.FormatDataSetForPrinting = FormatDataSetForPrinting;
            stax.SetCustomFieldMaps(GetCustomFieldMaps());

            DALROTIXQuickInvoice.DetailDataRow detailRow = stax.DetailRow(dsOrder, loop);
            if (detailRow != null)
            {
                dsOrder.DetailData.Rows.Add(detailRow);
            }
        }

        public virtual void SetARAccount(string arAccount)
        {
        }

        /// <summary>
        /// generic code for adding a sales tax line item to a dataset. derived classes should
        /// call the base class and then update the description of the sales tax line item.
        /// </summary>
        /// <param name="masterID">The order ID</param>
        /// <param name="dsOrder">The dataset we're working on</param>
        /// <param name="loop">index to this sales tax line</param>
        abstract public void SalesTaxRow(String masterID, DALROTIXQuickInvoice dsOrder, int loop);

        /// <summary>
        /// The data row that represents the Order
        /// </summary>
        /// <param name="dsOrder">invoice information passed to dataset</param>
        /// <param name="loop">line number in the invoice, starting with 1</param>
        /// <returns>a new invoice row that needs to be added to the dataset</returns>
        public virtual DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            Address localAddress;
            DALROTIXQuickInvoice.InvoiceDataRow row = dsOrder.InvoiceData.NewInvoiceDataRow();

            try
            {
                ParmletQValue[] _field;
                String _fieldValue;
                _field = GetCustomFieldMaps();
                // Each custom field of Order type is stored twice: as text in the OptionValue
                // column and as a number in the OptionValueNumeric column. A failure in one field
                // is logged and the other fields go on.
                if (_field != null)
                {
                    foreach (ParmletQValue qField in _field)
                    {
                        try
                        {
                            if (qField.OptionType == enQParmUserType.Order)
                            {
                                _fieldValue = getField(qField.mapClassification());
                                // just store the record in the current step
                                row[qField.OptionValue] = _fieldValue;
                                row[qField.OptionValueNumeric] = DALROTIXConvert.Double(_fieldValue);
                            }

                        }
                        catch (Exception exc1)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exc1.Message);
                        }
                    }
                }

                row.Index = loop;
                row.OrderMessage = OrderMessage;
                row.OrderType = ObjectType().ToString();

                row.RefNumber = this.FullName;
                row.OrderID = this.ID;
                row.EditSequence = EditSequence;
                row.TimeCreated = TimeCreated;
                row.TimeModified = TimeModified;

                row.TransDate = TxnDate;
                row.TxnNumber = fldTxnNumber;

                row.IsToBePrinted = IsToBePrinted;
                row.IsToBeEmailed = IsToBeEmailed;
                row.IsPending = IsPending;

                row.PONumber = DALROTIXConvert.NotEmpty(fldPONumber);
                row.FOB = fldFOB;

                row.Memo = Memo;

                row.DueDate = DueDate;
                row.ShipDate = ShipDate;

                row.Subtotal = SubTotal;
                row.SalesTaxTotal = fldSalesTaxTotal;
                row.AppliedAmount = fldAppliedAmount;
                // AmountOpen and AmountTotal are virtual and are read here, so a subclass's
                // override decides what gets printed.
                row.AmountOpen = AmountOpen;
                row.AmountTotal = AmountTotal;

                row.CustomerFullName = fldEntity.FullName;
                {
                    String customerName;
                    String customerProject;
                    // The full name is split into customer and project parts. The unsplit name
                    // stays in CustomerFullName.
                    CCRQConvert.NameSplitCustomer(fldEntity.FullName, out customerName, out customerProject);
                    row.CustomerName = customerName;
                    row.Project = customerProject;
                }

                row.Class = fldClass.FullName;
                row.Template = fldTemplate.FullName;
                row.Terms = fldTerms.FullName;
                row.SalesRep = fldSalesRep.FullName;
                row.ShipMethod = fldShipMethod.FullName;
                row.CustomerMsg = fldCustomerMsg.FullName;

                row.CanTax1Total = GSTTax;
                row.CanTax2Total = fldCanTax2Total;

                if (BillAddress == null)
                {
                    localAddress = new Address();
                }
                else
                {
                    localAddress = BillAddress;
                }

                // bill address
                {
                    String[] memoAddress = localAddress.Memo;
                    if (memoAddress.Length > 0) row.BillAddress0 = memoAddress[0];
                    if (memoAddress.Length > 1) row.BillAddress1 = memoAddress[1];
                    if (memoAddress.Length > 2) row.BillAddress2 = memoAddress[2];
                    if (memoAddress.Length > 3) row.BillAddress3 = memoAddress[3];
                    if (memoAddress.Length > 4) row.BillAddress4 = memoAddress[4];
                    if (memoAddress.Length > 5) row.BillAddress5 = memoAddress[5];

                    // new city, state, postal, country
                    row.BillCity = localAddress.City;
                    row.BillState = localAddress.State;
                    row.BillPostalCode = localAddress.PostalCode;
                    row.BillCountry = localAddress.Country;

                    row.BillAddressBlock = localAddress.Block;
                }

                // ship address
                {
                    if (ShipAddress == null)
                    {
                        localAddress = new Address();
                    }
                    else
                    {
                        localAddress = ShipAddress;
                    }

                    String[] memoAddress = localAddress.Memo;
                    if (memoAddress.Length > 0) row.ShipAddress0 = memoAddress[0];
                    if (memoAddress.Length > 1) row.ShipAddress1 = memoAddress[1];
                    if (memoAddress.Length > 2) row.ShipAddress2 = memoAddress[2];
                    if (memoAddress.Length > 3) row.ShipAddress3 = memoAddress[3];
                    if (memoAddress.Length > 4) row.ShipAddress4 = memoAddress[4];
                    if (memoAddress.Length > 5) row.ShipAddress5 = memoAddress[5];

                    // new ship to address
                    row.ShipCity = localAddress.City;
                    row.ShipState = localAddress.State;
                    row.ShipPostalCode = localAddress.PostalCode;
                    row.ShipCountry = localAddress.Country;

                    row.ShipAddressBlock = localAddress.Block;
                }

                // The sales tax item and rate are printed only for a US session. For other
                // sessions those columns keep their defaults, and the two Canadian tax totals
                // above are used.
                if (localSession.IsUSA == true)
                {
                    row.ItemSalesTax = fldItemSalesTax.FullName;
                    row.SalesTaxPercentage = fldSalesTaxPercentage;
                }

                row.Other = fldOther;
                row.Image = null;

                // not part of QB, but this field allows me to set a name to retrieve parameters
                row.OrderParameter = OrderParameter;

                // Freight starts at 0 and is summed from the freight detail lines in
                // AddOrderToDataSet.
                row.Freight = 0;
                row.Currency = Currency.FullName;
                row.ExchangeRate = ExchangeRate;

                row.IsFullyInvoiced = IsFullyInvoiced;
                row.IsManuallyClosed = IsManuallyClosed;
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }

            return row;

        }

        /// <summary>
        /// update a field in quickbooks
        /// </summary>
        /// <param name="theField">the field to update (constant field mapping)</param>
        /// <param name="Value">the new field value</param>
        /// <param name="message">returns an optional touble-shooting message</param>
        /// <returns>true = field updated, false = update failed</returns>
        override public bool updateField(QuickFieldMap theField, string Value, out string message)
        {
            return updateFieldTransaction(theField, ObjectType(), ID, null, Value, out message);
        }

        /// <summary>
        /// update a field in the object only, not in QuickBooks
        /// </summary>
        /// <param name="theField">field to set (constant)</param>
        /// <param name="Value">new field value</param>
        /// <param name="message">any error message</param>
        /// <returns>true = ok, false = failed</returns>
        public bool updateLocalField(QuickFieldMap theField, string Value, out string message)
        {
            return updateLocalTransaction(theField, ObjectType(), ID, null, Value, out message);
        }

        virtual public void updateCustomer(Customer inCustomer)
        {
            if (inCustomer != null)
            {
                fldEntity = new FullNameListID(inCustomer.ID, inCustomer.FullName);

                fldTerms = new FullNameListID("", inCustomer.Terms);
                fldSalesRep = new FullNameListID("", inCustomer.SalesRep);
                fldCustomerSalesTaxCode = new FullNameListID("", inCustomer.SalesTaxCode);
                BillAddress = inCustomer.BillAddress;
                ShipAddress = inCustomer.ShipAddress;
            }
        }

        public SortedList<string, Order> SortedOrderList(List<ParmletQValue> inParmlets, params Filter[] qryFilter)
        {
            SortedList<string, Order> list1 = new SortedList<string, Order>();

            try
            {
                XmlNodeList nodeLst = Query(qryFilter);
                if (nodeLst != null)
                {
                    foreach (XmlNode n in nodeLst)
                    {
                        Order addOrder = GetOrder(n);
                        addOrder.SetCustomFieldMaps(inParmlets);
                        // SortedList.Add throws on a duplicate ID. That exception, like any other
                        // error here, comes back as DALROTIXException 3001.
                        list1.Add(addOrder.ID, addOrder);
                    }
                }
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
                throw new DALROTIXException(3001, "Cannot create a SortedList", exc);
            }

            return list1;
        }

        /// <summary>
        /// all of the abstract classes need to implement a GetXXXX function that will build the specific
        /// classes, i.e. there will be a GetEstimate, GetInvoice, etc. This will enable the SortedOrderList
        /// and other code to just construct the object from a node, no matter the type.
        /// </summary>
        /// <param name="inData">function argument</param>
        /// <returns>function output</returns>
        abstract protected Order GetOrder(XmlNode inData);

        /// <summary>
        /// Create a new comment for an order. This function shold be maintained in the derived classes so that the
        /// comment has the correct type. The NewComment function in the Order only returns a new comment that
        /// is of type enObjectType.NotSet, which means it is inappropriate to add to an Invoice, Sales Order, etc. 
        /// Should only be a warning comment or perhaps removed.
        /// </summary>
        /// <param name="description">function argument</param>
        /// <returns></returns>
        abstract public OrderDetail NewComment(string description);

        protected bool sortAscending = true;

        public bool SortAscending
        {
            get { return sortAscending; }
            set { sortAscending = value; }
        }

        public bool AddSalesTaxAsLine
        {
            get { return addSalesTaxAsLine; }
            set { addSalesTaxAsLine = value; }
        }

        public bool FormatDataSetForPrinting
        {
            get { return formatDataSetForPrinting; }
            set { formatDataSetForPrinting = value; }
        }

        public static bool UpdateAfterWrite
        {
            get { return updateAfterWrite; }
            set { updateAfterWrite = value; }
        }

        public double SubTotal { get; set; }

        public double SalesTaxTotal
        {
            get { return fldSalesTaxTotal; }
        }

        public double AppliedAmount
        {
            get { return fldAppliedAmount; }
        }

        public virtual double AmountTotal
        {
            get { return SubTotal + fldSalesTaxTotal; }
        }

        public virtual double AmountOpen
        {
            // fldAppliedAmount is added rather than subtracted, so applied credits are expected as
            // negative values. For example, a total of 100 with -30 applied leaves 70 open.
            get { return AmountTotal + fldAppliedAmount; }
        }

        public string OrderParameter { get; set; }

        public string OrderMessage { get; set; }

        public ArrayList DetailLines
        {
            get { return detailLines; }
        }

        public List<LinkedTxn> LinkedInvoiceList
        {
            get { return _linkedInvoiceList; }
        }

        public List<LinkedTxn> LinkedEstimateList
        {
            get { return _linkedEstimateList; }
        }

        public List<LinkedTxn> LinkedSalesOrderList
        {
            get { return _linkedSalesOrderList; }
        }

        public List<LinkedTxn> LinkedOtherTransactionsList
        {
            get { return _linkedOtherTransactions; }
        }

        public string FOB
        {
            get { return fldFOB; }
            // FOB is cut to 13 characters, PONumber to 25, Other to 29 and CustomerSalesTaxCode to
            // 3. Assigning through the property never keeps longer text.
            set { fldFOB = maxString(value, 13); }
        }

        public DateTime TxnDate { get; set; }

        public int TxnNumber
        {
            get { return fldTxnNumber; }
        }

        public DateTime ShipDate { get; set; }

        public DateTime DueDate { get; set; }

        public string Template
        {
            get { return fldTemplate.FullName; }
            set { fldTemplate = new FullNameListID(value); }
        }

        public string Class
        {
            get { return fldClass.FullName; }
            set { fldClass = new FullNameListID(value); }
        }

        public string CustomerID
        {
            get { return fldEntity.ListID; }
            set { fldEntity = new FullNameListID(value, ""); }
        }

        public string CustomerName
        {
            get { return fldEntity.FullName; }
            set { fldEntity = new FullNameListID(value); }
        }

        public string ShipMethod
        {
            get { return fldShipMethod.FullName; }
            set { fldShipMethod = new FullNameListID(value); }
        }

        public string PONumber
        {
            get { return fldPONumber; }
            set { fldPONumber = maxString(value, 25); }
        }

        public bool IsToBePrinted { get; set; }

        public bool IsToBeEmailed { get; set; }

        public bool IsPending { get; set; }

        public string Memo { get; set; }

        public bool IsManuallyClosed { get; set; }

        public bool IsFullyInvoiced { get; set; }

        public double SalesTaxPercentage
        {
            get { return fldSalesTaxPercentage; }
        }

        public double GSTTax { get; set; }

        public double PSTTax
        {
            get { return fldCanTax2Total; }
        }

        public string ItemSalesTax
        {
            get { return fldItemSalesTax.FullName; }
            set { fldItemSalesTax = new FullNameListID(value); }
        }

        public Address ShipAddress { get; set; }

        public Address BillAddress { get; set; }

        public string CustomerSalesTaxCode
        {
            get { return fldCustomerSalesTaxCode.FullName; }
            set { fldCustomerSalesTaxCode = new FullNameListID(maxString(value, 3)); }
        }

        public string Terms
        {
            get { return fldTerms.FullName; }
            set { fldTerms = new FullNameListID(value); }
        }

        public string SalesRep
        {
            get { return fldSalesRep.FullName; }
            set { fldSalesRep = new FullNameListID(value); }
        }

        public string CustomerMsg
        {
            get { return fldCustomerMsg.FullName; }
            set { fldCustomerMsg = new FullNameListID(value); }
        }

        public string Other
        {
            get { return fldOther; }
            set { fldOther = maxString(value, 29); }
        }

        public FullNameListID Currency
        {
            get { return fldCurrencyRef; }
        }

        public double ExchangeRate
        {
            get
            {
                // 1.0 is returned only when there is no currency ref. Clear() always creates one,
                // so normally the stored rate is used, which Clear() sets to 1.0.
                if (fldCurrencyRef == null)
                    return 1.0;
                return fldExchangeRate;
            }
        }

        public bool AllowAddDataExt
        {
            get { return _allowAddDataExt; }
            set
            {
                // The value changes only when the session passes VersionTest(5.0). Otherwise the
                // assignment is silently ignored and the flag stays false.
                if (localSession.VersionTest(5.0))
                    _allowAddDataExt = value;
            }
        }

        public SalesOrder LinkedSalesOrder { get; set; }

        public DateTime SuggestedDiscountDate { get; set; }

        public double SuggestedDiscountAmount { get; set; }

        public FullNameListID ARAccount { get; set; }

        public bool IsFinanceCharge { get; set; }

        public bool IsPaid { get; set; }

        static public DALROTIXQuickInvoice DataList(CCRQParmCommon inUserParm, enObjectType orderType, params Filter[] qryFilter)
        {
            Session localSession = inUserParm.CurrentSession;
            List<ParmletQValue> parmList = ParmletQValue.ReportParmList(inUserParm, enQParmUserType.Order, enQParmUserType.Detail);
            return DataList(localSession, parmList.ToArray(), orderType, qryFilter);
        }

        /// <summary>
        /// build an entire estimate, invoice, etc dataset for use in printing
        /// </summary>
        /// <param name="inSession">the session to talk to quickbooks</param>
        /// <param name="orderType">which type of table to return</param>
        /// <param name="qryFilter">filter the list - use only valid filters for this datasets' object</param>
        /// <returns>the entire invoice's dataset for making reports</returns>
        static public DALROTIXQuickInvoice DataList(Session inSession, enObjectType orderType, params Filter[] qryFilter)
        {
            return DataList(inSession, null, orderType, qryFilter);
        }

        /// <summary>
        /// build an entire estimate, invoice, etc dataset for use in printing
        /// </summary>
        /// <param name="inSession">the session to talk to quickbooks</param>
        /// <param name="inParmlets">the parameter list that has custom field formats</param>
        /// <param name="orderType">which type of table to return</param>
        /// <param name="qryFilter">filter the list - use only valid filters for this datasets' object</param>
        /// <returns>the entire invoice's dataset for making reports</returns>
        static public DALROTIXQuickInvoice DataList(Session inSession, ParmletQValue[] inParmlets, enObjectType orderType, params Filter[] qryFilter)
        {
            Order objOrder;
            switch (orderType)
            {
            case enObjectType.Estimate:
                objOrder = new Estimate(inSession);
                break;
            case enObjectType.SalesOrder:
                objOrder = new SalesOrder(inSession);
                break;
            case enObjectType.CreditMemo:
                objOrder = new CreditMemo(inSession);
                break;
            case enObjectType.SalesReceipt:
                objOrder = new SalesReceipt(inSession);
                break;
            case enObjectType.PurchaseOrder:
                objOrder = new PurchaseOrder(inSession);
                break;
            // Any type not listed, including NotSet, is handled as an invoice.
            default:
                objOrder = new Invoice(inSession);
                break;
            }

            // One Order object is reused for every result node: TransferIn clears it each time,
            // and loop gives each header row its index, starting at 0. The filters are passed on
            // to AddOrderToDataSet as well.
            DALROTIXQuickInvoice dsOrder = new DALROTIXQuickInvoice();
            objOrder.SetCustomFieldMaps(inParmlets);
            int loop = 0;
            try
            {
                XmlNodeList nodeLst = objOrder.Query(qryFilter);
                if (nodeLst != null)
                {
                    foreach (XmlNode n in nodeLst)
                    {
                        objOrder.TransferIn(n);
                        objOrder.AddOrderToDataSet(dsOrder, loop, qryFilter);
                        loop++;
                    }
                }
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
                throw new DALROTIXException(3001, "Cannot create a DataSet", exc);
            }

            return dsOrder;
        }

        // copy everything but Linked Transactions and ID
        static public void OrderToOrder(Order fromOrder, Order toOrder)
        {
            toOrder.TxnDate = fromOrder.TxnDate;
            toOrder.fldEntity = new FullNameListID(fromOrder.fldEntity.ListID, fromOrder.fldEntity.FullName);
            toOrder.Class = fromOrder.Class;
            toOrder.Terms = fromOrder.Terms;
            toOrder.SalesRep = fromOrder.SalesRep;
            toOrder.ShipMethod = fromOrder.ShipMethod;
            toOrder.ItemSalesTax = fromOrder.ItemSalesTax;
            toOrder.fldCustomerMsg = new FullNameListID(fromOrder.fldCustomerMsg.ListID, fromOrder.fldCustomerMsg.FullName);
            toOrder.CustomerSalesTaxCode = fromOrder.CustomerSalesTaxCode;
            Address.CopyAddress(fromOrder.BillAddress, toOrder.BillAddress);
            Address.CopyAddress(fromOrder.ShipAddress, toOrder.ShipAddress);
            toOrder.IsToBePrinted = fromOrder.IsToBePrinted;
            toOrder.IsToBeEmailed = fromOrder.IsToBeEmailed;
            toOrder.PONumber = fromOrder.PONumber;
            toOrder.FOB = fromOrder.FOB;
            toOrder.Memo = fromOrder.Memo;
            toOrder.DueDate = fromOrder.DueDate;
            toOrder.ShipDate = fromOrder.ShipDate;
            toOrder.fldOther = fromOrder.fldOther;
            
            toOrder.fldCurrencyRef = new FullNameListID(fromOrder.fldCurrencyRef.ListID, fromOrder.fldCurrencyRef.FullName);
            toOrder.fldExchangeRate = fromOrder.fldExchangeRate;
            toOrder.fldBalanceRemainingInHomeCurrency = fromOrder.fldBalanceRemainingInHomeCurrency;
            
            toOrder.dataExtensions = fromOrder.dataExtensions;
        }

        static public void DetailToDetail(OrderDetail fromDetail, OrderDetail toDetail)
        {

            try
            {
                // "-1" marks the copy as a new line with no ID in the target system.
                toDetail.SetID("-1");
                toDetail.Description = fromDetail.Description;
                toDetail.ItemRefName = fromDetail.ItemRefName;
                toDetail.ItemRefID = fromDetail.ItemRefID;
                toDetail.Class = fromDetail.Class;

                toDetail.SalesTaxCode = fromDetail.SalesTaxCode;
                toDetail.Quantity = fromDetail.Quantity;
                toDetail.UOM = fromDetail.UOM;

                // The pricing form follows the source's RateType: amount, percent or unit rate.
                // PriceLevel copies none of them. Amount is still copied afterwards for every
                // type, so it always ends up set.
                switch (fromDetail.RateType)
                {
                case enOrderRate.Amount:
                    toDetail.Amount = fromDetail.Amount;
                    break;
                case enOrderRate.RatePercent:
                    toDetail.RatePercent = fromDetail.RatePercent;
                    break;
                case enOrderRate.PriceLevel:
                    break;
                default:
                    toDetail.Rate = fromDetail.Rate;
                    break;
                }

                toDetail.Amount = fromDetail.Amount;
                toDetail.fldIsGroup = fromDetail.fldIsGroup;
                toDetail.LineItemType = fromDetail.LineItemType;

                toDetail.PrintItemsInGroup = fromDetail.PrintItemsInGroup;

                toDetail.Other1 = fromDetail.Other1;
                toDetail.Other2 = fromDetail.Other2;

                toDetail.Selected = fromDetail.Selected;
                toDetail.ItemListAvgCost = fromDetail.ItemListAvgCost;
                toDetail.ItemListCost = fromDetail.ItemListCost;
                toDetail.ItemListPrice = fromDetail.ItemListPrice;

                // DataExtRet
                toDetail.dataExtensions = fromDetail.dataExtensions;
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
        }

        /// <summary>
        /// Converts a detail from a sales order to an invoice
        /// </summary>
        /// <param name="soDetail"></param>
        /// <param name="inSession"></param>
        /// <returns></returns>
        static public InvoiceDetail SalesOrderToInvoiceDetail(SalesOrderDetail soDetail, Session inSession)
        {
            try
            {
                InvoiceDetail localLine = new InvoiceDetail(inSession);
                // For a group line, the group line's own fields are copied and then its converted
                // child lines are kept. A child that fails comes back as null and is skipped.
                if (soDetail.IsGroup)
                {
                    DetailToDetail(soDetail, localLine);
                    if (soDetail.GroupLines != null)
                    {
                        foreach (SalesOrderDetail soGroupDetail in soDetail.GroupLines)
                        {
                            InvoiceDetail localGroupLine = SalesOrderToInvoiceDetail(soGroupDetail, inSession);
                            if (localGroupLine != null)
                            {
                                localLine.GroupLines.Add(localGroupLine);
                            }
                        }
                    }
                }
                else
                {
                    DetailToDetail(soDetail, localLine);
                }
                return localLine;
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }

            return null;
        }

        /// <summary>
        /// Converts sales orders to an invoice. The sales orders are not affected.
        /// </summary>
        /// <param name="ARAccount">Accounts receivable account for the invoice</param>
        /// <param name="inOrders">The sales orders to convert to an invoice</param>
        /// <param name="invoiceTxnDate">Date to use for the invoice</param>
        /// <param name="inTemplate">Template for the invoice - may be blank</param>
        /// <param name="MarkIsToBePrinted">Set to true to mark the invoice as To Be Printed in Quickbooks</param>
        /// <param name="MarkIsToBeEmailed">Set to true to mark the invoice as To Be Emailed in Quickbooks</param>
        /// <param name="resultInvoice">Returns the invoice</param>
        /// <param name="message">A message in case of an error</param>
        /// <returns>false indicates an error back in the message. True = no error and an invoice is available in resultInvoice.</returns>
        static public bool SalesOrderToInvoice(String ARAccount, System.Collections.Generic.List<SalesOrder> inOrders, System.DateTime invoiceTxnDate, String inTemplate, bool MarkIsToBePrinted, bool MarkIsToBeEmailed, out Invoice resultInvoice, out String message)
        {
            SalesOrder inOrder = null;
            System.Collections.Generic.List<SalesOrder> _ordersUsed = new System.Collections.Generic.List<SalesOrder>();
            message = "";
            // resultInvoice is set before any check, so callers get an Invoice object even when
            // the result is false.
            resultInvoice = new Invoice(Session.ActiveSession);

            // A session that fails VersionTest(6.0) cannot convert, and the method returns false
            // before it looks at the orders.
            if (Session.ActiveSession.VersionTest(6.0) == false)
            {
                message = "This version of QuickBooks does not support converting sales orders to invoices";
                DALROTIXInfo.CurrentLogger.logCritical(message);
                return false;
            }

            // Sales orders that are fully invoiced or manually closed are left out. The first
            // remaining order supplies the header data, and every remaining order is linked to the
            // invoice. If the list is empty, or every order is excluded, the method returns false.
            bool foundOrder = false;
            foreach (SalesOrder _testOrder in inOrders)
            {
                if (_testOrder.IsFullyInvoiced || _testOrder.IsManuallyClosed)
                {
                    DALROTIXInfo.CurrentLogger.logInfo(
                        String.Format("Sales order {0} is fully invoiced or closed, cannot add to invoice", _testOrder.FullName));
                    continue;
                }
                if (!foundOrder)
                {
                    foundOrder = true;
                    inOrder = _testOrder;
                }

                _ordersUsed.Add(_testOrder);
            }

            if (!foundOrder)
            {
                message = "All Sales Orders have been fully invoiced or manually closed";
                return false;
            }

            OrderToOrder(inOrder, resultInvoice);

            // The due date from the sales order is cleared, so the target system can work out the
            // invoice due date again.
            resultInvoice.DueDate = new DateTime(0);

            // A blank template keeps the one copied from the sales order.
            if (!DALROTIXConvert.IsBlank(inTemplate))
            {
                resultInvoice.Template = inTemplate;
            }

            resultInvoice.TxnDate = invoiceTxnDate;
            resultInvoice.IsToBePrinted = MarkIsToBePrinted;
            resultInvoice.IsToBeEmailed = MarkIsToBeEmailed;

            resultInvoice.SetARAccount(ARAccount);

            foreach (SalesOrder _addOrder in _ordersUsed)
            {
                resultInvoice.AddSOLink(_addOrder.ID);
            }

            // Only this call writes anything to the target system. On failure, its message is
            // logged and then wrapped for the caller.
            if (!resultInvoice.AddOrUpdate(true, false, true, out message))
            {
                DALROTIXInfo.CurrentLogger.logError(message);
                message = String.Format("Cannot create invoice from sales order: {0}", message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts an estimate to a sales order. The estimate is not affected.
        /// </summary>
        /// <param name="inSession">The session to create the sales order in</param>
        /// <param name="inOrder">The estimate to convert</param>
        /// <returns>the new sales order (not created in Quickbooks)</returns>
        static public SalesOrder EstimateToSalesOrder(Session inSession, Estimate inOrder)
        {
            SalesOrder localOrder = new SalesOrder(inSession);
            // The sales order starts without an ID, so every detail line created below gets
            // OrderID "-1". The customer is set by name and then overwritten by OrderToOrder
            // together with its ListID.
            localOrder.SetID("-1");
            localOrder.CustomerName = inOrder.CustomerName;
            OrderToOrder(inOrder, localOrder);

            // Each EstimateDetail is converted to a sales order line, and a null result means the
            // line failed and is skipped. The casts throw if DetailLines holds anything other than
            // EstimateDetail.
            foreach (EstimateDetail detail in inOrder.DetailLines)
            {
                SalesOrderDetail localLine = EstimateToSalesOrderDetail(localOrder, detail, inSession);
                if (localLine != null)
                {
                    localOrder.DetailLines.Add(localLine);
                }
            }
            return localOrder;
        }

        /// <summary>
        /// Converts a detail from an estimate to a sales order
        /// </summary>
        /// <param name="sOrder">the sales order that receives the detail</param>
        /// <param name="estDetail">the estimate detail to convert</param>
        /// <param name="inSession">the session to use</param>
        /// <returns>the new sales order detail, null on failure</returns>
        static public SalesOrderDetail EstimateToSalesOrderDetail(Order sOrder, EstimateDetail estDetail, Session inSession)
        {
            try
            {
                SalesOrderDetail localLine = new SalesOrderDetail(sOrder.ID, inSession);
                // Unlike the invoice conversion, a group line's own fields are copied as well as
                // its converted children. Any exception, including one from a child, gives null
                // for the whole line.
                DetailToDetail(estDetail, localLine);
                if (estDetail.IsGroup && estDetail.GroupLines != null)
                {
                    foreach (EstimateDetail estGroupDetail in estDetail.GroupLines)
                    {
                        SalesOrderDetail localGroupLine = EstimateToSalesOrderDetail(sOrder, estGroupDetail, inSession);
                        if (localGroupLine != null)
                        {
                            localLine.GroupLines.Add(localGroupLine);
                        }
                    }
                }
                return localLine;
            }
            catch (Exception)
            {
                return null;
            }
        }

        } // end of class Order
}
