using System;
using System.Xml;
using System.Collections;
using DALROTIX;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for ItemReceipt.
	/// </summary>
	public class ItemReceipt : BaseFileObject
 	{
        
		// Persistent data
		
		protected DateTime fldTimeCreated;
		protected DateTime fldTimeModified;
		protected string fldEditSequence;
        
		// Data collected from QBXML query
		protected DateTime fldTxnDate;
		protected int fldTxnNumber;
		protected FullNameListID fldVendor;
		protected FullNameListID fldAPAccount;
		protected double fldTotalAmount;
		protected string fldMemo;
        
		// Detail lines
		protected ItemReceiptDetail[] lines;
		/// <summary>
		/// Lines are gathered here while parsing and copied into the fixed array once the node is
		/// read.
		/// </summary>
		private ArrayList holdLines;

		#region Constructors
			
		/// <summary>
		/// Constructor for a new item receipt
		/// </summary>
		/// <param name="inSession"></param>
		public ItemReceipt(Session inSession) : base("", inSession) 
		{
			Clear();
		}

		/// <summary>
		/// Constructor for an ItemReceipt from a QBXML node
		/// </summary>
		/// <param name="inData"></param>
		/// <param name="inSession"></param>
		private ItemReceipt(XmlNode inData, Session inSession) : base("", inSession) 
		{
			// Clear is not called here because TransferIn clears first.
			TransferIn(inData);
		}
		#endregion

		// Public properties :::::::::::::::::::::::::
        
		public DateTime TxnDate { get {return this.fldTxnDate;} }
		public int TxnNumber { get {return this.fldTxnNumber;} }
		public string Vendor { get {return this.fldVendor.FullName;} }
		public string APAccount { get {return this.fldAPAccount.FullName;} }
		public double TotalAmount { get {return this.fldTotalAmount;} }
		public string Memo { get {return fldMemo;} }

		// Public methods ::::::::::::::::::::::::::::::

		/// <summary>
		/// Return the object's class (e.g., Invoice)
		/// </summary>
		/// <returns></returns>
		public override string ClassName() {return "ItemReceipt";}

		// Private methods :::::::::::::::::::::::::::::::
		
		/// <summary>
		/// The QBXML query request tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryRequest() {return "ItemReceiptQueryRq";}

		/// <summary>
		/// The QBXML query response tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryResponse() {return "ItemReceiptQueryRs";}

		/// <summary>
		/// The QB ObjectType for this object
		/// </summary>
		/// <returns></returns>
		public override enObjectType ObjectType() {return enObjectType.figItemReceipt;}

		/// <summary>
		/// The QC ObjectClass for this object
		/// </summary>
		/// <returns></returns>
		protected override enObjectClass ObjectClass() {return enObjectClass.Transaction;}

		/// <summary>
		/// Return a set of ItemReceipt based on the supplied filter
		/// </summary>
		/// <param name="inFilter">Filter object defining what should 
		///  be included in the returned set.</param>
		/// <returns></returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Item receipts are queried at request version 3.0.
			double version = QBVersion_3_0;
			return base.Query(version, inFilter);
		}

		/// <summary>
		/// Transfer values from a QBXML query response into this data item
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
			Clear();
			this.originalData = inData;
			// A fresh list on each call keeps lines from an earlier transfer out of this record.
			this.holdLines = new ArrayList();;

			if(inData == null) {return;}
			// Nodes other than ItemReceiptRet are ignored, leaving the cleared defaults.
			if(!inData.Name.Equals("ItemReceiptRet")) {return;}
			if(!inData.HasChildNodes) {return;}
			XmlNodeList xlist1 = inData.ChildNodes;
			DataExtTransaction dataext1;
			ItemReceiptDetail detail;
			ItemReceiptDetail detail2;
			foreach (XmlNode xnode1 in xlist1) 
			{
				try
				{
					if(xnode1.Name.Equals("RefNumber"))
						{SetName(xnode1.InnerText);}
					else if(xnode1.Name.Equals("TxnID"))
						{SetID(xnode1.InnerText);}
					else if(xnode1.Name.Equals("TimeCreated"))
						{fldTimeCreated = xmlToDateTime(xnode1.InnerText);}
					else if(xnode1.Name.Equals("TimeModified"))
						{fldTimeModified = xmlToDateTime(xnode1.InnerText);}
					else if(xnode1.Name.Equals("EditSequence"))
						{fldEditSequence = xnode1.InnerText;}
					else if(xnode1.Name.Equals("TxnNumber")) 	
						{fldTxnNumber = xmlToInt(xnode1.InnerText);}
					else if(xnode1.Name.Equals("VendorRef")) 		
						{fldVendor = new FullNameListID(xnode1);}
					else if(xnode1.Name.Equals("APAccountRef")) 	
						{fldAPAccount = new FullNameListID(xnode1);}
					else if(xnode1.Name.Equals("TxnDate")) 		
						{fldTxnDate = xmlToDateTime(xnode1.InnerText);}
					else if(xnode1.Name.Equals("TotalAmount")) 	
						{fldTotalAmount = xmlToDouble(xnode1.InnerText);}
					else if(xnode1.Name.Equals("Memo")) 			
						{fldMemo = xnode1.InnerText;}
					else if(xnode1.Name.Equals("DataExtRet")) 		
					{
						// This is keyed by the receipt's ID, so it depends on TxnID appearing
						// before DataExtRet in the response.
						dataext1 = new DataExtTransaction(xnode1, this.ObjectType(), this.ID, "");
						dataExtensions.Add(dataext1);
					}
					else if(xnode1.Name.Equals("ItemGroupLineRet")) 		
					{
						detail = new ItemReceiptDetail(this, xnode1, localSession);
						this.holdLines.Add(detail);
					}
					else if(xnode1.Name.Equals("ItemLineRet")) 		
					{
						detail2 = new ItemReceiptDetail(this, xnode1, localSession);
						this.holdLines.Add(detail2);
					}
				}
				catch (Exception exc) 
					{DALROTIXInfo.CurrentLogger.logError(exc.Message);}
			}
			// Initialized is set even if some children failed to parse and were only logged.
			this.Initialized = true;
			if(holdLines.Count > 0)
			{
				// With no lines, Lines() returns null rather than an empty array.
				lines = new ItemReceiptDetail[holdLines.Count];
				holdLines.CopyTo(lines);
			}
			else lines = null;
		}

		/// <summary>
		/// Clear the values in this ItemReceipt data item
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
            
			// Clean the detail lines 
			lines = null;			

			// Clean the persistent data
			fldTimeCreated = DateTime.Today;
			fldTimeModified = DateTime.Today;
			fldEditSequence = "";
            
			// Clean the query results

			fldTxnDate = DateTime.Today;
			fldTxnNumber = 0;
			fldVendor = new FullNameListID();
			fldAPAccount = new FullNameListID();
			fldTotalAmount = 0;
			fldMemo = "";
		}

		/// <summary>
		/// Do we require DesktopEditions?
		/// </summary>
		/// <returns></returns>
		public override enQBProduct QBProductRequired() {return enQBProduct.Any;}
        		
		/// <summary>
		/// Return the array of detail lines of this ItemReceipt
		/// </summary>
		/// <returns></returns>
		public ItemReceiptDetail[] Lines()
		{
			return lines;
		}

		/// <summary>
		/// Return a set of ItemReceipts based on the supplied filter
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		public ItemReceipt[] List(params Filter[] inFilter) 
		{
			try
			{
				ItemReceipt[] list;
				XmlNodeList nodes = this.Query(inFilter);
				if( nodes != null )
				{
					// A receipt whose constructor throws leaves a null slot in the array.
					list = new ItemReceipt[nodes.Count];
					for(int x1 = 0; x1 < nodes.Count; x1++)
					{
						try
						{
							list[x1] = new ItemReceipt(nodes[x1], this.CurrentSession);
						}
						catch (Exception exc) 
							{DALROTIXInfo.CurrentLogger.logError(exc.Message);}
					}
					return list;
				}
				return null;
			}
			catch (Exception exc) 
			{
				DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
				throw new DALROTIXException(3100, "Cannot create a list of ItemReceipts", exc);
			}
		}
 
		/// <summary>
		/// Return a DALROTIXQuickItemReceipt data set (used for reporting)
		/// </summary>
		/// <returns></returns>
		public DALROTIXQuickItemReceipt Receipts(params Filter[] qryFilter)
		{
			// The data set is returned even when the query finds nothing, holding no rows.
			DALROTIXQuickItemReceipt dsData = new DALROTIXQuickItemReceipt();
			try
			{
				ItemReceipt[] results = this.List(qryFilter);
				if(results != null)
				{
					ItemReceiptDetail[] details;
					DALROTIXQuickItemReceipt.ItemReceiptDataRow row = null;
					foreach(ItemReceipt receipt1 in results)
					{
						details = receipt1.Lines();
						if(details != null)
						{
							// One row per detail line; a receipt with no lines adds no row.
							foreach(ItemReceiptDetail inline1 in details)
							{
								row = ReceiptRow(dsData, receipt1, inline1);
								// Group lines are listed but not their nested item lines, so those
								// do not reach the report.
								dsData.ItemReceiptData.Rows.Add(row);
							}
						}
					}
				}
			}
			catch (Exception exc) 
			{
				DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
				throw new DALROTIXException(3101, "Cannot create an ItemReceipt DataSet", exc);
			}
			return dsData;
		}

		/// <summary>
		/// Copy the item receipt data into a row of a DALROTIXQuick data set
		/// </summary>
		/// <param name="dsData"></param>
		/// <param name="sourceReceipt"></param>
		/// <param name="sourceDetail"></param>
		/// <returns></returns>
		protected static DALROTIXQuickItemReceipt.ItemReceiptDataRow ReceiptRow(
			DALROTIXQuickItemReceipt dsData, ItemReceipt sourceReceipt, ItemReceiptDetail sourceDetail)
		{
			DALROTIXQuickItemReceipt.ItemReceiptDataRow row;
			// Each row repeats the receipt header beside one line's item data.
			row = dsData.ItemReceiptData.NewItemReceiptDataRow();
			row.TxnID = sourceReceipt.ID;
			row.TxnNumber = sourceReceipt.TxnNumber;
			row.Vendor = sourceReceipt.Vendor;
			row.APAccount = sourceReceipt.APAccount;
			row.TransDate = sourceReceipt.TxnDate;
			row.TotalAmount = sourceReceipt.TotalAmount;
			// FullName holds the RefNumber, which TransferIn stores through SetName.
			row.RefNumber = sourceReceipt.FullName;
			row.Memo = sourceReceipt.Memo;
			// Element data			
			row.ItemID = sourceDetail.ItemID;
			row.ItemDescription = sourceDetail.Description;
			row.Quantity = sourceDetail.Quantity;
			row.Cost = sourceDetail.Cost;
			row.Amount = sourceDetail.Amount;
			row.Customer = sourceDetail.Customer;
			row.Class = sourceDetail.Class;
			// Stored as the text of a bool, for example "True".
			row.BillableStatus = sourceDetail.BillableStatus.ToString();
			return row;
		}
	}
}
