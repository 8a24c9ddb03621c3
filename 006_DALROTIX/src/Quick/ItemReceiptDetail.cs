using System;
using System.Xml;
using System.Collections;
using DALROTIX;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for ItemReceiptDetail.
	/// </summary>
	public class ItemReceiptDetail : BaseFileObject
	{
        
		// Element data

		private ArrayList holdDetails;
		protected string fldParentTxnID;
		protected FullNameListID fldItem;
		protected string fldDescription;
		protected double fldQuantity;
		protected double fldCost;
		protected double fldAmount;
		protected FullNameListID fldCustomer;
		protected FullNameListID fldClass;
		protected bool fldBillableStatus;

		protected bool fldIsGroup;
		protected ItemReceiptDetail[] lines;
        
		// Public properties

		public string ItemID { get {return this.fldItem.FullName;} }
		public string Description { get {return fldDescription;} }
		public double Quantity { get {return fldQuantity;} }
		public double Cost { get {return fldCost;} }
		public double Amount { get {return fldAmount;} }
		public string Customer { get {return this.fldCustomer.FullName;} }
		public string Class { get {return this.fldClass.FullName;} }
		public bool BillableStatus { get {return this.fldBillableStatus;} }

		/// <summary>
		/// Return the object's class (e.g., CustomerInvoice)
		/// </summary>
		/// <returns></returns>
		public override string ClassName() {return "InvoiceDetail";}

		public ItemReceiptDetail(Session inSession) : base("", inSession) 
		{
			Clear();
		}

		/// <summary>
		/// Do we require DesktopEditions?
		/// </summary>
		/// <returns></returns>
		public override enQBProduct QBProductRequired() {return enQBProduct.Any;}

		/// <summary>
		/// Constructor for a new ItemReceiptDetail
		/// </summary>
		/// <param name="masterReceipt"></param>
		/// <param name="inSession"></param>
		public ItemReceiptDetail(ItemReceipt masterReceipt, 
			Session inSession) : 
			base(masterReceipt.FullName, inSession) 
		{
			Clear();
			this.fldParentTxnID = masterReceipt.ID;
		}

		/// <summary>
		/// Constructor for a ItemReceiptDetail from a QBXML node
		/// </summary>
		/// <param name="inData"></param>
		/// <param name="inSession"></param>
		/// <param name="masterReceipt"></param>
		internal ItemReceiptDetail(ItemReceipt masterReceipt, XmlNode inData, Session inSession) : 
			base(masterReceipt.FullName, inSession) 
		{
			// Clear is not run when the node is null or has an unexpected name, so those lines
			// keep only the parent ID.
			this.fldParentTxnID = masterReceipt.ID;
			if(inData == null) {return;}
			if(!(inData.Name.Equals("ItemLineRet") || inData.Name.Equals("ItemGroupLineRet"))) {return;}
			TransferIn(inData, masterReceipt);
		}

		// Private methods :::::::::::::::::::::::::::::::
		
		/// <summary>
		/// Clear the values in this ItemReceipt detail data item
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
			this.SetID("-1");
			// Element data
			this.fldItem = new FullNameListID();
			this.fldDescription = "";
			this.fldQuantity = 0;
			this.fldCost = 0;
			this.fldAmount = 0;
			this.fldCustomer = new FullNameListID();
			this.fldClass = new FullNameListID();
			// Lines default to billable when the response has no billable element.
			fldBillableStatus = true;
			
			this.fldIsGroup = false;
			this.lines = null;
		}

		/// <summary>
		/// The QBXML query request tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryRequest() {return "Rq";}

		/// <summary>
		/// The QBXML query response tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryResponse() {return "Rs";}

		/// <summary>
		/// Return an XML node list of query results based on inFilter
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			DALROTIXInfo.CurrentLogger.logError("Not Implemented");
			return null;
		}

		/// <summary>
		/// The QB ObjectType for this object
		/// </summary>
		/// <returns></returns>
		public override enObjectType ObjectType() {return enObjectType.figItemReceiptLine;}

		/// <summary>
		/// The QC ObjectClass for this object
		/// </summary>
		/// <returns></returns>
		protected override enObjectClass ObjectClass() {return enObjectClass.Transaction;}

		/// <summary>
		/// Transfer values from a QBXML query response into this data item
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
		}

		/// <summary>
		/// Transfer values from a QBXML query response into this data item
		/// </summary>
		/// <param name="inData"></param>
		/// <param name="masterReceipt"></param>
		protected void TransferIn(XmlNode inData, ItemReceipt masterReceipt)
		{
			Clear();
			this.originalData = inData;
			this.holdDetails = new ArrayList();
			
			if(inData == null) {return;}
			// Any other element name returns right after clearing.
			if(inData.Name.Equals("ItemLineRet"))
				{this.fldIsGroup = false;}
			else if (inData.Name.Equals("ItemGroupLineRet"))
				{this.fldIsGroup = true;}
			else {return;}

			if(!inData.HasChildNodes) {return;}
			XmlNodeList xlist1 = inData.ChildNodes;
			DataExtTransaction dataext1;
			ItemReceiptDetail detail;
			foreach (XmlNode xnode1 in xlist1) 
			{
				try
				{
					if(xnode1.Name.Equals("TxnLineID"))
						{SetID(xnode1.InnerText);}
					else if(xnode1.Name.Equals("ItemRef")) 				
						{fldItem = new FullNameListID(xnode1);} 
					else if(xnode1.Name.Equals("ItemGroupRef")) 		
						{fldItem = new FullNameListID(xnode1);} 
					else if(xnode1.Name.Equals("Desc")) 				
						{fldDescription = xnode1.InnerText;} 
					else if(xnode1.Name.Equals("Quantity")) 			
						{fldQuantity = xmlToDouble(xnode1.InnerText);} 
					else if(xnode1.Name.Equals("CustomerRef"))
						{fldCustomer = new FullNameListID(xnode1);}
					else if(xnode1.Name.Equals("BillableStatus"))
						{fldBillableStatus = !xnode1.InnerText.Equals("NotBillable");}
					else if(xnode1.Name.Equals("Cost"))
						{fldCost = xmlToDouble(xnode1.InnerText);} 
					else if(xnode1.Name.Equals("ClassRef")) 				
						{fldClass = new FullNameListID(xnode1);} 
					else if(xnode1.Name.Equals("Amount")) 				
						{fldAmount = xmlToDouble(xnode1.InnerText);} 
					else if(xnode1.Name.Equals("TotalAmount")) 			
						{fldAmount = xmlToDouble(xnode1.InnerText);} 
					else if(xnode1.Name.Equals("DataExtRet")) 			
					{
						// The extension is tied to both the parent transaction and this line, so
						// TxnLineID has to come first.
						dataext1 = new DataExtTransaction(xnode1, this.ObjectType(), this.fldParentTxnID, this.ID);
						dataExtensions.Add(dataext1);
					}
					else if(xnode1.Name.Equals("ItemLineRet")) 			
					{
						// Item lines nested inside a group are kept as this detail's own lines.
						detail = new ItemReceiptDetail(masterReceipt, xnode1, localSession);
						this.holdDetails.Add(detail);
					}
				}
				catch (Exception exc) 
					{DALROTIXInfo.CurrentLogger.logError(exc.Message);}
				// Set on every child, so a line with no children never gets marked Initialized.
				this.Initialized = true;
			}
			if(holdDetails.Count > 0)
			{
				lines = new ItemReceiptDetail[holdDetails.Count];
				holdDetails.CopyTo(lines);
			}
		}
	}
}
