/*
 * Abstract base for order-like transactions. TransferIn clears all state through Clear, then fills
 * header fields, linked transaction IDs and data extensions from the child elements of one XML
 * response node, and hands any element it does not recognise to TransferInRest for subclasses.
 * AddOrderToDataSet turns the loaded header into one InvoiceData row through OrderRow, and turns
 * each detail line, an optional sales tax line and blank pad lines into DetailData rows keyed by
 * the order ID. The static DataList methods choose Estimate, SalesOrder or Invoice by type, run a
 * query and reuse one instance for every result node, all feeding a single DataSet. The other
 * statics build an Invoice from a SalesOrder, or a SalesOrder from an Estimate, by copying header
 * fields and converting detail lines, recursing into group lines.
 */
using System;
using System.Collections;
using System.Xml;

using DALROTIX;

namespace DALROTIX.Quick
{
	public abstract class Order : BaseFileObject
	{
        /// <summary>
        /// Static, so the value set through UpdateAfterWrite is shared by every Order instance and
        /// every subclass in the process.
        /// </summary>
        private static bool updateAfterWrite = true;       

                
        #region Data		
		protected string fldEditSequence;
		protected DateTime fldTimeCreated;
		protected DateTime fldTimeModified;
		protected DateTime fldTxnDate;
		protected int fldTxnNumber;		
        protected FullNameListID fldCustomer;  //ListID is CustomerID, FullName is the CustomerName
        protected FullNameListID fldClass;
        protected FullNameListID fldTemplate;
        protected FullNameListID fldTerms;
        protected FullNameListID fldSalesRep;
        protected FullNameListID fldShipMethod;        
        protected FullNameListID fldItemSalesTax;
        protected FullNameListID fldCustomerMsg;
        protected FullNameListID fldCustomerSalesTaxCode;		        
        protected Address fldBillAddress;
        protected Address fldShipAddress;        
        
        protected bool fldIsToBePrinted;
        protected bool fldIsToBeEmailed;
		protected string fldPONumber;
        private   string fldFOB;
		protected string fldMemo;
        protected DateTime fldDueDate;
        protected DateTime fldShipDate;
        protected double fldSubtotal;
        protected double fldSalesTaxTotal;
        protected double fldAppliedAmount;        
        protected double fldSalesTaxPercentage;
        protected double fldCanTax1Total;
        protected double fldCanTax2Total;
        protected string fldOther;        
        private   string fldOrderMessage;   // special message for report.
        private   bool   allowAddDataExt;
        /// <summary>
        /// Number of blank lines to include in the invoice print.
        /// </summary>
        private   int    padLines;           
        private   ArrayList   linkedSalesOrderList; //list of SalesOrder txnID's for this combined Invoice        
        protected ArrayList   linkedInvoiceList;    //list of Invoice txnID's for this SalesOrder		
		protected ArrayList  detailLines;  //of Estimate/Invoice/SalesOrderDetail object.		
        /// <summary>
        /// Copied onto every detail line and onto the sales tax line just before their rows are
        /// built, so it must be set before AddOrderToDataSet is called.
        /// </summary>
        private bool   formatDataSetForPrinting = false;
        /// <summary>
        /// Read only by SalesTaxRowBase; while it is false no sales tax detail row is produced.
        /// </summary>
        protected bool addSalesTaxAsLine = false;
        protected FullNameListID fldCurrencyRef;
        /// <summary>
        /// Clear sets this to 1, and TransferIn replaces it only when an ExchangeRate element is
        /// present.
        /// </summary>
        protected double fldExchangeRate;
        protected double fldBalanceRemainingInHomeCurrency;
        protected bool sortAscending = true;

		#endregion Data
		#region Constructors

		/// <summary>
		/// Passes an empty name to the base and then runs Clear. Because Clear is virtual, a
		/// subclass override runs here, before the subclass constructor body.
		/// </summary>
		protected Order(Session inSession) : base("",inSession) 
		{			
			Clear();
		}
	
		#endregion Constructors

		#region Properties
		
        public double SubTotal
        {
            get { return fldSubtotal;  }
            set {fldSubtotal = value;  }
        }

        public double SalesTaxTotal
        {
            get { return fldSalesTaxTotal; }
        }

        public double AppliedAmount
        {
            get { return fldAppliedAmount; }
        }

        public double AmountTotal
        {
            // Example: Subtotal 100 and SalesTaxTotal 8 give 108.
            get { return fldSubtotal+fldSalesTaxTotal; }
        }

        public double AmountOpen
        {
            // Adds the applied amount exactly as stored. With a total of 108 and an applied amount
            // of -30 the result is 78, while a positive applied amount would raise it instead.
            get { return AmountTotal+fldAppliedAmount; }
        }

		/// <summary>
		/// Clear resets this to empty, and OrderRow copies it as is into each header row's
		/// OrderParameter column.
		/// </summary>
		public string OrderParameter { get; set; }

        public bool SortAscending
        {
            get { return sortAscending; }
            set { sortAscending = value; }
        }

        public bool AddSalesTaxAsLine
        {
            set { addSalesTaxAsLine = value; }
        }

        public bool FormatDataSetForPrinting
        {
            get { return formatDataSetForPrinting; }
            set { formatDataSetForPrinting = value; }
        }

        /// <summary>
        /// Each pad line becomes an empty DetailData row placed after the real lines and the sales
        /// tax line; a value of 0 adds none.
        /// </summary>
        public int NumberPadLines
        {
            get { return padLines; }
            set { padLines = value; }
        }

		public static bool UpdateAfterWrite { get { return updateAfterWrite; } set { updateAfterWrite = value;}}

		public string OrderMessage 
		{
			get {return fldOrderMessage;}
			set {fldOrderMessage = value;}
		}

        /// <summary>
        /// Returns the live list, so callers that add to it, as the conversion methods do, change
        /// this order's lines directly. ClearDetails replaces the list instead of emptying it, so a
        /// reference taken earlier keeps the old lines.
        /// </summary>
        public ArrayList DetailLines
        {
            get {return detailLines; }
		}
		
        public ArrayList LinkedInvoiceID
        {
            get { return linkedInvoiceList;}            
        }

        public string FOB
        {
            get { return fldFOB;}
            // Values longer than 13 characters are cut by maxString. TransferIn also goes through
            // this setter, so FOB values read from XML obey the same limit.
            set { fldFOB = BaseFileObject.maxString(value,13); }
        }


		public DateTime TimeCreated
		{
			get { return fldTimeCreated; }
		}

		public DateTime TimeModified
		{
			get { return fldTimeModified; }
		}

		public DateTime TxnDate
		{
			get { return fldTxnDate; }
			set { fldTxnDate = value; }
		}

		public int TxnNumber 
		{
			get { return fldTxnNumber; }
		}

		public DateTime ShipDate 
		{
			get {return fldShipDate;}
			set {fldShipDate = value;}
		}

		public DateTime DueDate 
		{
			get {return fldDueDate;}
			set {fldDueDate = value;}
		}

		public string Template 
		{
            // Write-only; OrderRow reads the template name directly from the field.
            set { fldTemplate.FullName = value; }
		}

		public string Class 
		{
			get { return fldClass.FullName; }
			set { fldClass.FullName = value; }
		}
		
		public string CustomerID
		{
            get { return fldCustomer.ListID; }
            set { fldCustomer.ListID = value; }
		}

		public string CustomerName
		{
            get { return fldCustomer.FullName; }
            set { fldCustomer.FullName = value; }
		}
		
		public string ShipMethod
		{
            get { return fldShipMethod.FullName; }
            set { fldShipMethod.FullName = value; }
		}

		public string PONumber 
		{
			get { return fldPONumber; }
			// Trimmed to 25 characters here, but TransferIn writes the field directly, so a PO
			// number read from XML is not trimmed.
			set { fldPONumber = BaseFileObject.maxString(value,25); }
		}

		public bool IsToBePrinted
		{
			get {return fldIsToBePrinted;}
			set {fldIsToBePrinted = value;}
		}
	
		public bool IsToBeEmailed
		{
			get {return fldIsToBeEmailed;}
			set {fldIsToBeEmailed = value;}
		}

		public string Memo 
		{
			get { return fldMemo; }
			set { fldMemo = value; }
		}
		
		public double SalesTaxPercentage 
		{
			get { return fldSalesTaxPercentage; }
		}

		public double GSTTax 
		{
			get {return fldCanTax1Total;}
			set {fldCanTax1Total = value;}
		}
	
		public double PSTTax
		{
			get {return fldCanTax2Total;}
		}
		
		public string ItemSalesTax
		{
            get { return fldItemSalesTax.FullName; }
            set { fldItemSalesTax.FullName = value; }
		}

		public Address ShipAddress
		{
			get { return fldShipAddress;}
			set { fldShipAddress = value;}
		}
		public Address BillAddress
		{
			get { return fldBillAddress;}
			set { fldBillAddress = value;}
		}

		public string CustomerSalesTaxCode
		{
            get { return fldCustomerSalesTaxCode.FullName; }
            // Trimmed to 3 characters; OrderToOrder goes through this setter, so a copied tax code
            // is trimmed as well.
            set { fldCustomerSalesTaxCode.FullName = BaseFileObject.maxString(value, 3); }
		}

        
		public string Terms
		{
            get { return fldTerms.FullName; }
            set { fldTerms.FullName = value; }
		}
		
		public string SalesRep
		{
            get { return fldSalesRep.FullName; }
            set { fldSalesRep.FullName = value; }
		}
	
		public string CustomerMsg
		{
            get { return fldCustomerMsg.FullName; }
            set { fldCustomerMsg.FullName = value; }
		}
	
		public string Other 
		{
			get { return fldOther; }
			set { fldOther = maxString(value,29); }  //QB6 11 characters, QB7 29 characters
		}
    
        public FullNameListID Currency
        {
            // Clear creates a fresh empty reference, and TransferIn replaces it when a CurrencyRef
            // element is present.
            get { return fldCurrencyRef; }
        }
    
        public double ExchangeRate
        {
            // Returns 1 only when the reference object itself is missing. The empty reference that
            // Clear creates still returns the stored rate, which Clear also sets to 1.
            get { if (fldCurrencyRef == null) return 1;
                  return fldExchangeRate;
            }
        }
        
        public bool AllowAddDataExt
        {
            get { return allowAddDataExt;}
            // An assignment is ignored when the session's VersionTest(5.0) fails, so the flag
            // keeps its old value and no error is raised.
            set { if (localSession.VersionTest(5.0))  allowAddDataExt = value;}
        }

        #endregion

        #region Methods

        protected override String QueryRequest() {return "Rq"; }
        protected override String QueryResponse() { return "Rs"; }
        /// <summary>
        /// The base returns Invoice. This value goes to DataExtTransaction, to the field update
        /// calls and to the OrderType column, so a subclass that does not override it is handled as
        /// an invoice in all of those places.
        /// </summary>
        public 	override enObjectType ObjectType() { return enObjectType.Invoice; }
        protected override enObjectClass ObjectClass() { return enObjectClass.TXN; }

		protected override void TransferIn(XmlNode inData) 		
		{          
			// Clear runs first so that nothing from a previously loaded transaction survives when
			// the instance is reused, as DataList does for each result node.
			Clear();            
            // Stored before the null checks. A null or childless node therefore still replaces the
            // previous original data and leaves the object cleared, with Initialized not set.
            originalData = inData;
            if (inData == null) return;
            if (!inData.HasChildNodes) return;
			
			XmlNodeList nlData = inData.ChildNodes;
			XmlNode node;
			DataExtTransaction  de;
			
            foreach (XmlNode node_loopVariable in nlData)            
			{
                node = node_loopVariable;
				// Each element is parsed inside its own try, so a bad number or date in one
				// element is logged and the remaining elements still load.
				try
				{ 
					if (node.Name.Equals("RefNumber"))
						this.SetName(node.InnerText);
					else if (node.Name.Equals("TxnID"))					
                        this.SetID(node.InnerText) ;
					else if (node.Name.Equals("TimeCreated"))					
                        this.fldTimeCreated = xmlToDateTime(node.InnerText);
                    else if (node.Name.Equals("TimeModified"))					
                        this.fldTimeModified = xmlToDateTime(node.InnerText);
					else if (node.Name.Equals("EditSequence"))
                        this.fldEditSequence = node.InnerText;
					else if (node.Name.Equals("TxnNumber"))
						this.fldTxnNumber = int.Parse(node.InnerText);
                    else if (node.Name.Equals("CustomerRef"))			
                        this.fldCustomer = new FullNameListID(node);                        
					else if (node.Name.Equals("ClassRef"))					
                        this.fldClass = new FullNameListID(node);
                    else if (node.Name.Equals("TemplateRef"))
                        this.fldTemplate = new FullNameListID(node);						
					else if (node.Name.Equals("TxnDate"))
						fldTxnDate = xmlToDateTime(node.InnerText);
					else if (node.Name.Equals("BillAddress"))
						fldBillAddress = new Address(node);
					else if (node.Name.Equals("ShipAddress"))
						fldShipAddress = new Address(node);
					else if (node.Name.Equals("PONumber"))
						fldPONumber = node.InnerText;
                    else if (node.Name.Equals("TermsRef"))
                        fldTerms = new FullNameListID(node);	
					else if (node.Name.Equals("DueDate"))
						fldDueDate = xmlToDateTime(node.InnerText);
                    else if (node.Name.Equals("SalesRepRef"))
                        fldSalesRep = new FullNameListID(node);
					else if (node.Name.Equals("FOB"))
						FOB = node.InnerText;
					else if (node.Name.Equals("ShipDate"))
						fldShipDate = xmlToDateTime(node.InnerText);
					else if (node.Name.Equals("ShipMethodRef"))						
                        fldShipMethod = new FullNameListID(node);	
					else if (node.Name.Equals("Subtotal"))
                        fldSubtotal = Double.Parse(node.InnerText);                        
                    else if (node.Name.Equals("ItemSalesTaxRef"))						                    
                        fldItemSalesTax = new FullNameListID(node);						
					else if (node.Name.Equals("SalesTaxPercentage"))
                        fldSalesTaxPercentage = Double.Parse(node.InnerText);
                    else if (node.Name.Equals("SalesTaxTotal"))
                        fldSalesTaxTotal = Double.Parse(node.InnerText);
					else if (node.Name.Equals("Memo"))
						fldMemo = node.InnerText;
					else if (node.Name.Equals("CustomerMsgRef"))												
                        fldCustomerMsg = new FullNameListID(node);						
					else if (node.Name.Equals("IsToBePrinted"))
					{
						// Only the exact text "true" sets the flag; any other text, including
						// "True" or "1", leaves it false.
						if (node.InnerText == "true")
							fldIsToBePrinted = true;
						else
							fldIsToBePrinted = false;
					}
					else if (node.Name.Equals("IsToBeEmailed"))
					{
						if (node.InnerText == "true")
							fldIsToBeEmailed = true;
						else
							fldIsToBeEmailed = false;
					}
					else if (node.Name.Equals("CustomerSalesTaxCodeRef"))												
						fldCustomerSalesTaxCode = new FullNameListID(node);
					else if (node.Name.Equals("Tax1Total"))
						fldCanTax1Total = Double.Parse(node.InnerText);
					else if (node.Name.Equals("Tax2Total"))
						fldCanTax2Total = Double.Parse(node.InnerText);
                    else if (node.Name.Equals("ExchangeRate"))
                        fldExchangeRate = Double.Parse(node.InnerText);
                    else if (node.Name.Equals("CurrencyRef"))
                        fldCurrencyRef = new FullNameListID(node);
                    else if (node.Name.Equals("BalanceRemainingInHomeCurrency"))
                        fldBalanceRemainingInHomeCurrency = Double.Parse(node.InnerText);
					else if (node.Name.Equals("Other"))
						fldOther = node.InnerText;
					else if (node.Name.Equals("DataExtRet"))
					{	
                        // this.ID is read at this point, so it holds the transaction ID only if
                        // the TxnID element came earlier in the node.
                        de = new DataExtTransaction(node, this.ObjectType(), this.ID, "");
                        this.dataExtensions.Add(de);
					}
					else if (node.Name.Equals("LinkedTxn"))  // linked Invoice ID for a SalesOrder RS
					{				
						if (node.HasChildNodes)
						{
							// Both start empty, so a LinkedTxn with a matching type but no TxnID
							// element adds an empty string to the list.
							string lTxnID = "";
							string lTxnType = "";
							foreach (XmlNode innerNode in node )
							{
								if (innerNode.Name.Equals("TxnID"))
									lTxnID = innerNode.InnerText;
								else if (innerNode.Name.Equals("TxnType"))
									lTxnType = innerNode.InnerText;
							}
							// The type decides the target: Invoice IDs go to linkedInvoiceList,
							// SalesOrder IDs go to linkedSalesOrderList, and any other type, or a
							// missing TxnType, is dropped.
							if (lTxnType == "Invoice")  //Linked Invoice also has its SalesOrder LinkedTxn
							{									
								linkedInvoiceList.Add(lTxnID);
							}
							else if (lTxnType == "SalesOrder")  //Linked SalesOrder also has its Invoice LinkedTxn
							{
								linkedSalesOrderList.Add(lTxnID);
							}
							//else ignore
						}

					}
					else this.TransferInRest(node);
				}
				catch(Exception exc)
				{
					DALROTIXInfo.CurrentLogger.logError( exc.Message);
				}
			}	
			// Set even when some elements failed and were logged, so it shows that the node was
			// processed, not that every field parsed.
			this.Initialized = true;
		}//End TransferIn
        
        /// <summary>
        /// Receives every child element whose name matches none of the cases in TransferIn; this
        /// empty default ignores them.
        /// </summary>
        protected virtual void TransferInRest(XmlNode xnodeRet) {}
	
		protected virtual void Clear()
		{
			base.Clear();
			this.fldOrderMessage = "";
			this.fldEditSequence = "";
			// The created, modified, transaction and ship dates default to the current time, while
			// DueDate defaults to zero ticks (DateTime.MinValue).
			this.fldTimeCreated = System.DateTime.Now;
            this.fldTimeModified = System.DateTime.Now;
            this.fldTxnDate = System.DateTime.Now;
			this.fldTxnNumber = 0;
            this.fldCustomer = new FullNameListID();
            this.fldClass = new FullNameListID();
            this.fldTemplate = new FullNameListID();
            this.fldTerms = new FullNameListID();
            this.fldSalesRep = new FullNameListID();
            this.fldShipMethod = new FullNameListID();             
            this.fldItemSalesTax = new FullNameListID();
            this.fldCustomerMsg = new FullNameListID();
            this.fldCustomerSalesTaxCode = new FullNameListID();            			
			this.fldBillAddress = new Address();
			this.fldShipAddress = new Address();
            this.fldIsToBePrinted = false;
            this.fldIsToBeEmailed = false;            
            this.fldPONumber = "";
            this.fldFOB = "";
			this.fldMemo = "";			
			this.fldDueDate = new System.DateTime(0);
			this.fldShipDate = System.DateTime.Now;
			this.fldSubtotal = 0;
			this.fldSalesTaxTotal = 0;
			this.fldAppliedAmount = 0;
			this.fldSalesTaxPercentage = 0;			
			this.fldOther = "";
			this.fldCanTax1Total = 0;
			this.fldCanTax2Total = 0;

            // New lists are created instead of clearing the old ones, so a list handed out earlier
            // through LinkedInvoiceID keeps its contents.
            this.linkedInvoiceList = new ArrayList();
            this.linkedSalesOrderList = new ArrayList();
            OrderParameter = "";
            this.fldBalanceRemainingInHomeCurrency = 0;
            this.fldCurrencyRef = new FullNameListID();
            this.fldExchangeRate = 1;
            
            // Runs last, so the detail lines are dropped on every reload as well as at
            // construction.
            this.ClearDetails();
		}

        public abstract void AddComment(string description);
        
        public abstract bool Add(string orderNumber,out string message);
        
        public abstract bool Update(bool updateDetails, out string message);
        
		public override string ClassName()
		{ return "Order"; } 

        public void ClearDetails() { this.detailLines = new ArrayList(); }

        public void AddDetail(OrderDetail inDetail,enObjectType itemType)
        {
            // Stamps the current ID. A detail added before the order has its transaction ID keeps
            // the earlier value, although AddOrderToDataSet later overwrites OrderID with the
            // header row's ID.
            inDetail.OrderID = this.ID;
            inDetail.LineItemType = itemType;
            this.detailLines.Add(inDetail);
        }

        public bool Find(string inRefNumber)
        {
            return Find(new Filter(enFilterType.RefNumber,inRefNumber));
        }

        #region ComponentMahjong Records
        public DALROTIXQuickInvoice DataRecord()
        {
            // Builds a fresh DataSet that holds only this order, using header index 0.
            DALROTIXQuickInvoice dsInvoice = new DALROTIXQuickInvoice();
            AddOrderToDataSet(dsInvoice, 0 );
            return dsInvoice;
        }

        public abstract void SortDetails();

        public abstract void SalesTaxRow(string masterID, DALROTIXQuickInvoice dsOrder, int loop);

        public virtual void AddOrderToDataSet(DALROTIXQuickInvoice dsOrder, int outerloop, params Filter[] qryFilter)
        {
            // The header row is added first. Then come one row per detail line, the sales tax row
            // from the subclass's SalesTaxRow, and finally NumberPadLines blank rows.
            DALROTIXQuickInvoice.InvoiceDataRow invoiceRow = OrderRow(dsOrder, outerloop);      
            dsOrder.InvoiceData.Rows.Add(invoiceRow);
            
            int loop = 0;
            try
            {
                if (detailLines.Count > 0)
                {
                    for (loop = 0; loop < detailLines.Count; loop++)
                    {
                        OrderDetail lodDetail = (OrderDetail)detailLines[loop];
                        
                        // The printing flag and the field maps are pushed onto each detail just
                        // before its row is built, so changes made after loading still take
                        // effect.
                        lodDetail.FormatDataSetForPrinting = FormatDataSetForPrinting;

                        lodDetail.SetCustomFieldMaps(this.GetCustomFieldMaps());
                        
                        
                        // The OrderID taken from the header row links each detail row to its
                        // InvoiceData row.
                        lodDetail.OrderID = invoiceRow.OrderID;

                        DALROTIXQuickInvoice.DetailDataRow detailRow = lodDetail.DetailRow(dsOrder, loop);
                        // When DetailRow returns null the row is skipped, but the index still
                        // advances, so later lines get indices with gaps.
                        if (detailRow != null)
                        {
                            dsOrder.DetailData.Rows.Add(detailRow);
                        }
                    }
                }
                // Here loop equals the number of detail lines. The post-increment gives that value
                // to the tax line and starts the pad lines one index later. Example: 3 lines use
                // indices 0 to 2, the tax line gets 3, and with NumberPadLines 2 the pad rows get
                // 4 and 5. If a detail line throws, the catch skips this call and loop stays at
                // the failing index.
                SalesTaxRow(invoiceRow.OrderID, dsOrder,loop++);
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);                
            }

            try
            {
                for (int i = loop; i < loop + padLines; i++)
                {
                    // Pad rows are built from the first detail line. With no detail lines this
                    // indexing throws, the catch logs it, and no pad rows are added.
                    OrderDetail lodDetail = (OrderDetail)detailLines[0];
                    // This writes to the first detail line object itself. The value equals the
                    // header row's OrderID, because OrderRow also takes that from ID.
                    lodDetail.OrderID = this.ID;
                    DALROTIXQuickInvoice.DetailDataRow detailRow = lodDetail.EmptyDetailRow(dsOrder, i);
                    if (detailRow != null)
                    {
                        dsOrder.DetailData.Rows.Add(detailRow);
                    }
                }
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
        }

        protected void SalesTaxRowBase(OrderDetail stax, DALROTIXQuickInvoice dsOrder, int loop)
        {
            // No row is added when the tax total is zero or negative, or when addSalesTaxAsLine is
            // false.
            if (SalesTaxTotal <= 0) return;
            if (!addSalesTaxAsLine) return;

            SalesTax sinTax = new SalesTax(localSession);
            // The description comes from a sales tax item with that name, or else from a sales tax
            // group with that name. If neither is found, no row is added and the remaining stax
            // fields are left unchanged.
            if (sinTax.Find(ItemSalesTax))
            { stax.Description = sinTax.Description; }
            else
            {
                SalesTaxGroup taxGroup = new SalesTaxGroup(localSession);
                if (taxGroup.Find(ItemSalesTax))
                {
                    stax.Description = taxGroup.Description;
                }
                else return;
            }

            stax.ItemRefName = ItemSalesTax;
            // The line carries the header's tax total and percentage; nothing is recalculated per
            // line.
            stax.Amount = SalesTaxTotal;
            stax.RatePercent = SalesTaxPercentage;
            stax.LineItemType = enObjectType.SalesTax;
            stax.FormatDataSetForPrinting = FormatDataSetForPrinting;
            stax.SetCustomFieldMaps(this.GetCustomFieldMaps());

            DALROTIXQuickInvoice.DetailDataRow detailRow = stax.DetailRow(dsOrder, loop);
            if (detailRow != null)
            {
                dsOrder.DetailData.Rows.Add(detailRow);
            }
        }

        public virtual DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder, int loop)
        {
            Address lAddress;
            DALROTIXQuickInvoice.InvoiceDataRow invoiceRow = dsOrder.InvoiceData.NewInvoiceDataRow();
            try
            {
                
                ParmletQValue[] lvalueMaps = this.GetCustomFieldMaps();
                if (lvalueMaps != null)
                {
                    foreach (ParmletQValue fmap in lvalueMaps)
                    {
                        try
                        {
                            // Only Mapping entries are applied: the value of the field named by
                            // the map's classification is written into the row column named by
                            // OptionValue. Each map has its own try, so an unknown column or a
                            // failed lookup is logged and skipped.
                            if (fmap.OptionType == enQParmUserType.Mapping)
                            {
                                string t1 = this.getField(fmap.mapClassification());
                                string t2 = fmap.OptionValue;
                                invoiceRow[t2] = t1;
                            }

                        }
                        catch (Exception eval)
                        {
                            DALROTIXInfo.CurrentLogger.logError(eval.Message);
                        }
                    }
                }

                // These standard assignments run after the mapped values, so a map that targets
                // one of these columns is overwritten.
                invoiceRow.Index = loop;
                invoiceRow.OrderMessage = this.OrderMessage;						
				invoiceRow.OrderType = CCRQConvert.ObjectType(this.ObjectType());
                invoiceRow.RefNumber = this.FullName;
                invoiceRow.OrderID = this.ID;
            
                invoiceRow.EditSequence = this.fldEditSequence;
                invoiceRow.TimeCreated = this.fldTimeCreated;
                invoiceRow.TimeModified = this.fldTimeModified;
                invoiceRow.TransDate = this.fldTxnDate;
                invoiceRow.TxnNumber = this.fldTxnNumber;			
                invoiceRow.IsToBePrinted = this.fldIsToBePrinted;
                invoiceRow.IsToBeEmailed = this.fldIsToBeEmailed;			            
                invoiceRow.PONumber = DALROTIXConvert.NotEmpty(fldPONumber); 	            
                invoiceRow.FOB = fldFOB;			
                invoiceRow.Memo = fldMemo;					
                invoiceRow.DueDate = this.fldDueDate;			
                invoiceRow.ShipDate = this.fldShipDate;
                invoiceRow.Subtotal = this.fldSubtotal;
                invoiceRow.SalesTaxTotal = this.fldSalesTaxTotal;
                invoiceRow.AppliedAmount =  this.fldAppliedAmount; 
                invoiceRow.AmountOpen = this.AmountOpen;
                invoiceRow.AmountTotal = this.AmountTotal;			
                            
                invoiceRow.CustomerFullName = fldCustomer.FullName;
                string t1_, t2_;
                // NameSplit divides the full customer name into two parts, which go to the
                // CustomerName and Project columns.
                Customer.NameSplit(this.fldCustomer.FullName, out t1_, out t2_);
                invoiceRow.CustomerName = t1_;
                invoiceRow.Project = t2_;
                invoiceRow.Class = this.fldClass.FullName;
                invoiceRow.Template = this.fldTemplate.FullName;
                invoiceRow.Terms = fldTerms.FullName;
                invoiceRow.SalesRep = fldSalesRep.FullName;			
                invoiceRow.ShipMethod = this.fldShipMethod.FullName;			
                invoiceRow.CustomerMsg = this.fldCustomerMsg.FullName;                       
                invoiceRow.CanTax1Total = this.fldCanTax1Total;			
                invoiceRow.CanTax2Total = this.fldCanTax2Total;  
                // A missing address is replaced by an empty Address, so the reads below need no
                // null checks.
                if (this.BillAddress == null)
                    lAddress = new Address();
                else lAddress = this.BillAddress;    
                string[] lLines = lAddress.Memo;
            
                // Only the first six lines of Memo are used. Any further lines are dropped, and
                // columns for missing lines stay unset.
                if ( lLines.Length > 0) invoiceRow.BillAddress0 = lLines[0];
                if ( lLines.Length > 1) invoiceRow.BillAddress1 = lLines[1];	
                if ( lLines.Length > 2) invoiceRow.BillAddress2 = lLines[2];	
                if ( lLines.Length > 3) invoiceRow.BillAddress3 = lLines[3];	
                if ( lLines.Length > 4) invoiceRow.BillAddress4 = lLines[4];	
                if ( lLines.Length > 5) invoiceRow.BillAddress5 = lLines[5];			
                invoiceRow.BillCity = lAddress.City;			
                invoiceRow.BillState = lAddress.State;			
                invoiceRow.BillPostalCode = lAddress.PostalCode;			
                invoiceRow.BillCountry = lAddress.Country;	
                invoiceRow.BillAddressBlock = lAddress.Block;	
                if (this.ShipAddress == null)
                    lAddress = new Address();
                else lAddress = this.ShipAddress;						
                lLines = lAddress.Memo;
            
                if ( lLines.Length > 0) invoiceRow.ShipAddress0 = lLines[0];
                if ( lLines.Length > 1) invoiceRow.ShipAddress1 = lLines[1];	
                if ( lLines.Length > 2) invoiceRow.ShipAddress2 = lLines[2];	
                if ( lLines.Length > 3) invoiceRow.ShipAddress3 = lLines[3];	
                if ( lLines.Length > 4) invoiceRow.ShipAddress4 = lLines[4];	
                if ( lLines.Length > 5) invoiceRow.ShipAddress5 = lLines[5];			
                invoiceRow.ShipCity = lAddress.City;			
                invoiceRow.ShipState = lAddress.State;			
                invoiceRow.ShipPostalCode = lAddress.PostalCode;			
                invoiceRow.ShipCountry = lAddress.Country;		
                invoiceRow.ShipAddressBlock = lAddress.Block;			
    			
                // The tax item and percentage columns are filled only when IsUSA is true; the Tax1
                // and Tax2 totals above are written for every session.
                if (localSession.IsUSA) 
                {				
                    invoiceRow.ItemSalesTax = fldItemSalesTax.FullName; 
                    invoiceRow.SalesTaxPercentage = this.fldSalesTaxPercentage;
                }
                invoiceRow.Other = fldOther; 
                invoiceRow.Image = null;
                invoiceRow.OrderParameter = this.OrderParameter;
            }
            catch (Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }

            // After an exception the partly filled row is still returned, and AddOrderToDataSet
            // adds it to the table.
            return invoiceRow;
        }
        #endregion ComponentMahjong Records

        #region Update methods

        public override bool updateField(QuickFieldMap theField, String Value, out string message)
        {
            // Both update methods pass this order's object type and ID. This one goes through
            // updateFieldTransaction, while updateLocalField uses updateLocalTransaction.
            return this.updateFieldTransaction(theField, this.ObjectType(), this.ID, null, Value, out message);
        }
        public bool updateLocalField(QuickFieldMap theField, String Value, out string message)
        {
		 return this.updateLocalTransaction(theField, this.ObjectType(), this.ID, null, Value, out message);
		}
        public virtual void updateCustomer(Customer inCustomer)
        {
            // A null customer is ignored.
            if (inCustomer != null)
            {
                this.fldCustomer = new FullNameListID(inCustomer.ID, inCustomer.FullName);

                // Terms, sales rep and tax code references get an empty ListID, so they carry only
                // the name. The addresses are then taken from the customer, while class, template
                // and all other fields keep their values.
                this.fldTerms      = new FullNameListID("", inCustomer.Terms);
                this.fldSalesRep   = new FullNameListID("", inCustomer.SalesRep); 
                this.fldCustomerSalesTaxCode = new FullNameListID("", inCustomer.SalesTaxCode);

                this.fldBillAddress = inCustomer.BillAddress;
                this.fldShipAddress = inCustomer.ShipAddress; 
            }
        }
		#endregion Update methods

        public static DALROTIXQuickInvoice DataList(CCRQParmCommon inUserParm, enObjectType orderType, params Filter[] qryFilter) 
        { return Order.DataList(inUserParm.CurrentSession, 
                        ParmletQValue.ReportParmList(inUserParm, new enQParmUserType[] { enQParmUserType.Mapping, enQParmUserType.Formatting }).ToArray(), 
                        orderType, qryFilter); 
        }

        public static DALROTIXQuickInvoice DataList(Session inSession, enObjectType orderType, params Filter[] qryFilter) 
        {
            // Passes no custom field maps, so OrderRow writes only the standard columns.
            return Order.DataList(inSession, null, orderType, qryFilter);
        }


        private static DALROTIXQuickInvoice DataList(Session inSession, ParmletQValue[] inParmlets, enObjectType orderType,  
            params Filter[] qryFilter)
        {
            Order lsOrder;
            switch (orderType)
            {
                case enObjectType.Estimate: lsOrder = new Estimate(inSession); break;
                case enObjectType.SalesOrder: lsOrder = new SalesOrder(inSession); break;
                // Any type other than Estimate or SalesOrder falls back to Invoice.
                default: lsOrder = new Invoice(inSession); break;
            }	
                 
            DALROTIXQuickInvoice ds = new DALROTIXQuickInvoice();
            lsOrder.SetCustomFieldMaps(inParmlets);
            int lodLoop = 0;
            try
            {
                // One instance serves every result node. TransferIn clears and reloads it, then
                // its rows are appended using lodLoop as the header index, counting 0, 1, 2 in
                // node order.
                XmlNodeList origNodeList = lsOrder.Query(qryFilter);
                if (origNodeList != null)
                {
                    foreach (XmlNode node in origNodeList)
                    {
                        lsOrder.TransferIn(node);
                        lsOrder.AddOrderToDataSet(ds, lodLoop, qryFilter);
                        lodLoop++;
                    }
                }
            }
            catch(Exception exc)
            {
                // Errors that escape the inner catches are logged as critical and rethrown as
                // DALROTIXException 3001, which wraps the original. Errors caught inside
                // TransferIn and AddOrderToDataSet are only logged, and the loop moves on.
                DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
                throw new DALROTIXException(3001,"Cannot create a DataSet",exc);
            }

            return ds;
        }

        protected static void OrderToOrder(Order fromOrder, Order toOrder)
        {
            // Copies header fields through the target's properties, so the limits on PONumber
            // (25), FOB (13) and CustomerSalesTaxCode (3) apply. The customer, detail lines,
            // totals and IDs are not copied here; callers set CustomerName and the details
            // themselves.
            toOrder.Class = fromOrder.Class;
            toOrder.TxnDate = fromOrder.TxnDate;
            toOrder.BillAddress = fromOrder.BillAddress;
            toOrder.ShipAddress = fromOrder.ShipAddress;
            toOrder.PONumber = fromOrder.PONumber;
            toOrder.Terms = fromOrder.Terms;
            toOrder.DueDate = fromOrder.DueDate;
            toOrder.SalesRep = fromOrder.SalesRep;
            toOrder.FOB = fromOrder.FOB;
            toOrder.ShipDate = fromOrder.ShipDate;
            toOrder.ShipMethod = fromOrder.ShipMethod;
            toOrder.ItemSalesTax = fromOrder.ItemSalesTax;
            toOrder.Memo = fromOrder.Memo;
            toOrder.IsToBePrinted = fromOrder.IsToBePrinted;
            toOrder.IsToBeEmailed = fromOrder.IsToBeEmailed;
            toOrder.CustomerSalesTaxCode = fromOrder.CustomerSalesTaxCode;            
            toOrder.dataExtensions = fromOrder.dataExtensions;

        }
        

        private static void DetailToDetail(OrderDetail fromDetail, OrderDetail toDetail)
        {
            try
            {
                // Gives the target ID "-1" and then copies fields. Group child lines are not
                // handled here; the conversion methods add them.
                toDetail.SetID("-1");
                toDetail.Description = fromDetail.Description;
                toDetail.ItemRefName = fromDetail.ItemRefName;
                toDetail.ItemRefID = fromDetail.ItemRefID;
                toDetail.Class = fromDetail.Class;
                toDetail.SalesTaxCode = fromDetail.SalesTaxCode;
                toDetail.Quantity = fromDetail.Quantity;
                toDetail.UnitOfMeasure = fromDetail.UnitOfMeasure;
                // RateType decides which single value moves across: Amount, RatePercent or Rate.
                // RateByNull moves none of them.
                switch (fromDetail.RateType)
                {
                    case enOrderRate.RateByAmount:
                        toDetail.Amount = fromDetail.Amount;
                        break;
                    case enOrderRate.RateByPercent:
                        toDetail.RatePercent = fromDetail.RatePercent;
                        break;
                    case enOrderRate.RateByRate:
                        toDetail.Rate = fromDetail.Rate;
                        break;
                    case enOrderRate.RateByNull:
                        break;
                } 
                toDetail.fldIsGroup = fromDetail.fldIsGroup;
                toDetail.LineItemType = fromDetail.LineItemType;
                toDetail.fldprintItemsInGroup = fromDetail.fldprintItemsInGroup;
                toDetail.Other1 = fromDetail.Other1;
                toDetail.Other2 = fromDetail.Other2;
                toDetail.dataExtensions = fromDetail.dataExtensions;
            }
            catch (Exception exc)
            {
                // An exception is logged and leaves the target only partly filled; the caller
                // still uses it.
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
        }

        public static Invoice SalesOrderToInvoice(bool Advanced, Session inSession, SalesOrder inOrder)
        {
            Invoice inv = new Invoice(inSession);
            inv.CustomerName = inOrder.CustomerName;
            
            InvoiceDetail ivDetail;
            // With Advanced set and VersionTest(6.0) passing, the invoice is built by
            // AddFromSalesOrder from the sales order's ID, and a failure throws DALROTIXException
            // 3002 with the returned message. Otherwise header fields and converted detail lines
            // are copied here.
            if (Advanced && inSession.VersionTest(6.0))
            {
                string lstrError;
                if (!inv.AddFromSalesOrder(out lstrError, new string[] { inOrder.ID })) 
                    throw new DALROTIXException(3002, "Cannot create invoice from sales order: " + lstrError);                
            }
            else
            {  
                Order.OrderToOrder(inOrder, inv);
                // Each entry is cast to SalesOrderDetail. Lines whose conversion returns null are
                // left out of the invoice.
                foreach (SalesOrderDetail soDetail in inOrder.DetailLines)
                {                    
                    ivDetail = SalesOrderToInvoiceDetail(soDetail, inSession);
                    if (ivDetail != null )
                        inv.DetailLines.Add(ivDetail);                    
                } 
            }        

            return inv;
        }        

        /// <summary>
        /// A group line gets its own fields copied and then its converted child lines, while a
        /// plain line is copied field by field. Returns null after logging if anything throws.
        /// </summary>
        public static InvoiceDetail SalesOrderToInvoiceDetail(SalesOrderDetail soDetail, Session inSession)
        {
            try
            {
                InvoiceDetail ivDetail = new InvoiceDetail(inSession);
                if (soDetail.IsGroup)
                {
                    DetailToDetail((OrderDetail)soDetail, ivDetail);
                    // A child whose conversion fails returns null and is left out, while the group
                    // keeps its other children. An entry that is not a SalesOrderDetail throws in
                    // the cast and makes the whole group return null.
                    if (soDetail.GroupLines != null)
                    {
                        foreach (SalesOrderDetail child in soDetail.GroupLines)
                        {
                            InvoiceDetail ivChild = SalesOrderToInvoiceDetail(child, inSession);
                            if (ivChild != null)
                                ivDetail.GroupLines.Add(ivChild);
                        }
                    }
                }
                else DetailToDetail((OrderDetail)soDetail, ivDetail);

                return ivDetail;
            }
            catch(Exception exc)
            {
                DALROTIXInfo.CurrentLogger.logError(exc.Message);
            }
            return null;

        }

        public static SalesOrder EstimateToSalesOrder(Session inSession, Estimate inOrder)
        {
            SalesOrder newSO = new SalesOrder(inSession);
            // The new sales order gets ID "-1", and EstimateToSalesOrderDetail passes that ID to
            // every converted line.
            newSO.SetID("-1");
            newSO.CustomerName = inOrder.CustomerName;                    
            Order.OrderToOrder(inOrder, newSO);

            SalesOrderDetail soDetail;
            foreach (EstimateDetail estDetail in inOrder.DetailLines)
            {
                soDetail = EstimateToSalesOrderDetail(newSO, estDetail, inSession);
                if (soDetail != null )
                    newSO.DetailLines.Add(soDetail);                    
            }
            return newSO;
        }

        private static SalesOrderDetail EstimateToSalesOrderDetail(SalesOrder sOrder, EstimateDetail estDetail, Session inSession)
        {
            try
            {
                // Header fields are copied for every line, group or not; child lines are then
                // converted recursively.
                SalesOrderDetail soDetail = new SalesOrderDetail(sOrder.ID, inSession);
                Order.DetailToDetail(estDetail, soDetail);

                if (estDetail.IsGroup)
                {
                    if (estDetail.GroupLines != null)
                    {
                        foreach (EstimateDetail eChild in estDetail.GroupLines)
                        {
                            SalesOrderDetail soChild = EstimateToSalesOrderDetail(sOrder, eChild, inSession);
                            if (soChild != null)
                                soDetail.GroupLines.Add(soChild);
                        }
                    }
                }

                return soDetail;
            }
            catch 
            {}
            // The bare catch returns null without logging, so a failed line disappears silently. A
            // failed child drops only itself, because its recursive call catches its own error.
            return null;
        }

        #endregion
	}//End class Order
}//End namespace
