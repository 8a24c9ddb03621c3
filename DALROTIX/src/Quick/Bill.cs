using System;
using System.Collections.Generic;
using System.Xml;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
	/************************************************************
	 * Derived from BaseFileObject, this represents single Bill
	 * **********************************************************/
	public class Bill : BaseFileObject
	{

		#region Member Variables

		// keep these in sync with properties
		protected System.DateTime fldTxnDate;
		protected int fldTxnNumber;
		protected FullNameListID fldVendor;
		protected FullNameListID fldAPAccount;
		protected double fldAmountDue;
		protected string fldMemo;
		protected System.DateTime fldDueDate;
		protected FullNameListID fldTerms;
		protected bool fldIsPaid;
		protected double fldOpenAmount;

		#endregion

		#region Constructors

		public Bill(Session inSession) : base("", inSession)
		{
			this.Clear();
		}

		private Bill(XmlNode inData, Session inSession): base("", inSession)
		{
			TransferIn(inData);
		}
		#endregion
		#region Properties

		#region Value Properties
		/// <summary>
		/// Date/time of the transaction (not necessarily creation time)
		/// </summary>
		public System.DateTime TxnDate
		{
			get { return fldTxnDate; }
			set { fldTxnDate = value; }
		}
		/// <summary>
		/// Numeric ID (not the LIstID (which is inherited from BaseFileObject)
		/// </summary>
		public int TxnNumber
		{
			get { return fldTxnNumber; }
		}
		/// <summary>
		/// Vendor associated with the bill
		/// </summary>
		public string Vendor
		{
			get { return fldVendor.FullName; }
			// Names are cut to the longest length the request will accept: 41 characters for a
			// vendor, 159 for an AP account, 31 for terms, 4095 for a memo.
			set { fldVendor = new FullNameListID(DALROTIXConvert.maxString(value, 41)); }
		}
		/// <summary>
		/// Associated Accounts Payable account
		/// </summary>
		public string APAccount
		{
			get { return fldAPAccount.FullName; }
			set { fldAPAccount = new FullNameListID(DALROTIXConvert.maxString(value, 159)); }
		}
		/// <summary>
		/// Remaining amount due - should be the same as AmountDue (from XML)
		/// </summary>
		public double OpenAmount
		{
			get { return fldOpenAmount; }
		}
		/// <summary>
		/// Total amount due
		/// </summary>
		public double AmountDue
		{
			get { return fldAmountDue; }
		}
		/// <summary>
		/// Memo for the transaction
		/// </summary>
		public string Memo
		{
			get { return fldMemo; }
			set { fldMemo = DALROTIXConvert.maxString(value, 4095); }
		}
		/// <summary>
		/// Whem the bill is due.
		/// </summary>
		public System.DateTime DueDate
		{
			get { return fldDueDate; }
			set { fldDueDate = value; }
		}
		/// <summary>
		/// Terms are how the bill should be paid.
		/// </summary>
		public string Terms
		{
			get { return fldTerms.FullName; }
			set { fldTerms = new FullNameListID(DALROTIXConvert.maxString(value, 31)); }
		}
		/// <summary>
		/// Has the bill been paid.
		/// </summary>
		public bool IsPaid
		{
			get { return fldIsPaid; }
		}
		/// <summary>
		/// List of item-related lines on the bill
		/// </summary>
		private List<BillDetail> itemLines;
		public List<BillDetail> ItemLines
		{
			get { return itemLines; }
		}

		/// <summary>
		/// List of expense-related lines on the bill.
		/// </summary>
		private List<BillExpenseDetail> expenseLines;
		public List<BillExpenseDetail> ExpenseLines
		{
			get { return expenseLines; }
		}
		#endregion

		#endregion

		#region Object Overrides

		// The object's class name
		public override string ClassName()
		{
			return "Bill";
		}

		protected override void UpdateCustomFieldDefinitions()
		{
		}

		protected override string QueryRequest()
		{
			// The query request and response names must match each other; the query layer uses
			// them to build and read bill queries.
			return "BillQueryRq";
		}

		protected override string QueryResponse()
		{
			return "BillQueryRs";
		}

		// object type
		public override enObjectType ObjectType()
		{
			return enObjectType.Bill;
		}

		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.Transaction;
		}

		/// <summary>
		/// BaseXML -> Bill
		/// </summary>
		protected override void TransferIn(XmlNode inData)
		{
			// reset most things
			this.Clear();
			// save
			originalData = inData;
			// if there is nothing, return
			if (inData == null)
			{
				return;
			}
			// check expected name
			if (!inData.Name.Equals("BillRet"))
			{
				return;
			}
			// check for child nodes
			if (!inData.HasChildNodes)
			{
				return;
			}

			// iterate thru the response values
			XmlNodeList children = inData.ChildNodes;

			foreach (XmlNode elem in children)
			{
				// Each element is parsed inside its own try, so one bad value is logged and
				// skipped and the remaining fields are still read; Initialized is set even when
				// some fields failed.
				try
				{
					if (elem.Name.Equals("RefNumber"))
					{
						// RefNumber becomes the object's name (FullName), and TxnID becomes its
						// ID.
						base.SetName(elem.InnerText);
					}
					else if (elem.Name.Equals("TxnID"))
					{
						base.SetID(elem.InnerText);
					}
					else if (elem.Name.Equals("TimeCreated"))
					{
						TimeCreated = xmlToDateTime(elem.InnerText);
					}
					else if (elem.Name.Equals("TimeModified"))
					{
						TimeModified = xmlToDateTime(elem.InnerText);
					}
					else if (elem.Name.Equals("EditSequence"))
					{
						EditSequence = elem.InnerText;
					}
					else if (elem.Name.Equals("TxnNumber"))
					{
						fldTxnNumber = xmlToInt(elem.InnerText);
					}
					else if (elem.Name.Equals("VendorRef"))
					{
						fldVendor = new FullNameListID(elem);
					}
					else if (elem.Name.Equals("APAccountRef"))
					{
						fldAPAccount = new FullNameListID(elem);
					}
					else if (elem.Name.Equals("TxnDate"))
					{
						fldTxnDate = xmlToDateTime(elem.InnerText);
					}
					else if (elem.Name.Equals("AmountDue"))
					{
						fldAmountDue = xmlToDouble(elem.InnerText);
					}
					else if (elem.Name.Equals("Memo"))
					{
						fldMemo = elem.InnerText;
					}
					else if (elem.Name.Equals("OpenAmount"))
					{
						fldOpenAmount = xmlToDouble(elem.InnerText);
					}
					else if (elem.Name.Equals("DueDate"))
					{
						fldDueDate = xmlToDateTime(elem.InnerText);
					}
					else if (elem.Name.Equals("TermsRef"))
					{
						fldTerms = new FullNameListID(elem);
					}
					else if (elem.Name.Equals("IsPaid"))
					{
						fldIsPaid = xmlToBool(elem.InnerText);
					}

					// handle extension element
					else if (elem.Name.Equals("DataExtRet"))
					{
						DataExtTransaction dataExt = new DataExtTransaction(elem, this.ObjectType(), this.ID, "");
						this.dataExtensions.Add(dataExt);
					}
					// handle item group line
					else if (elem.Name.Equals("ItemGroupLineRet"))
					{
						// Group lines and single item lines both go into ItemLines, in the order
						// the response lists them.
						itemLines.Add(new BillDetail(this.BaseID, elem, localSession));
					}
					// handle item line
					else if (elem.Name.Equals("ItemLineRet"))
					{
						itemLines.Add(new BillDetail(this.BaseID, elem, localSession));
					}
					else if (elem.Name.Equals("ExpenseLineRet"))
					{
						expenseLines.Add(new BillExpenseDetail(this.BaseID, elem, localSession));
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
		/// specific construct
		/// </summary>
		protected override void Clear()
		{
			base.Clear();

			// New empty lists are made on every Clear, so a re-read never keeps lines from an
			// earlier read. OpenAmount is not reset here.
			itemLines = new List<BillDetail>();
			expenseLines = new List<BillExpenseDetail>();
			fldTxnDate = System.DateTime.Today;
			fldTxnNumber = 0;
			fldVendor = new FullNameListID();
			fldAPAccount = new FullNameListID();
			fldAmountDue = 0.0;
			fldMemo = "";
			fldDueDate = System.DateTime.Today;
			fldTerms = new FullNameListID();
			fldIsPaid = false;
		}

		public override bool PassMinLevel()
		{
			return CurrentSession.VersionTest(MinLevel());
		}

		/// <summary>
		/// Minumum version required for this bill type
		/// </summary>
		public static double MinLevel()
		{
			// Bills need version 2.0; Query and PassMinLevel both use this value.
			return 2.0;
		}
		protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
		{
			return base.Query(Bill.MinLevel(), inFilter);
		}

		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}
		#endregion
		#region QuickBooks Interface Functions

		/// <summary>
		/// add the bill
		/// </summary>
		//should check return message regularly
		public bool Add(out string message)
		{
			return AddOrUpdate(true, out message);
		}


		private bool AddOrUpdate(bool addIt, out string message)
		{
			double addServiceVersion = 0;

			// the "service" for this transaction
			string requestName = "";
			string objectName = "";
			string responseName = "";

			// setup
			if (addIt)
			{
				// Add uses service version 2 and modify uses version 3; this number is passed to
				// the session when the response is checked.
				addServiceVersion = 2;
				requestName = "BillAddRq";
				objectName = "BillAdd";
				responseName = "BillAddRs";
			}
			else
			{
				addServiceVersion = 3;
				requestName = "BillModRq";
				objectName = "BillMod";
				responseName = "BillModRs";
			}

			XmlDocument xdocResponse;
			XmlNodeList resultsList;
			// do the work
			try
			{
				// make request
				XmlElement billNode;
				//empty request variable
				XmlDocument xdocRequest = localSession.MakeRequest(requestName, objectName, out billNode);


				// A new bill is sent with AllowBlanks turned off; the finally block below turns it
				// back on whatever the outcome, so later requests on this session are not
				// affected.
				if (addIt)
				{
					localSession.AllowBlanks = false;
				}
				else
				{
					// add ID
					localSession.AppendRequest(xdocRequest, billNode, "TxnID", this.ID);
					// verify sequence
					if (this.EditSequence == null)
					{
						message = "Cannot update: EditSequence is blank for " + this.FullName;
						return false;
					}
					// call this too
					localSession.AppendRequest(xdocRequest, billNode, "EditSequence", this.EditSequence);
				}

				// record vendor
				Session.AppendRequest(xdocRequest, billNode, "VendorRef", this.fldVendor);
				Session.AppendRequest(xdocRequest, billNode, "APAccountRef", this.fldAPAccount);
				// add transaction date
				Session.AppendRequest(xdocRequest, billNode, "TxnDate", fldTxnDate);
				// add due date
				Session.AppendRequest(xdocRequest, billNode, "DueDate", fldDueDate);
				// add number
				localSession.AppendRequest(xdocRequest, billNode, "RefNumber", this.FullName);
				//add terms
				Session.AppendRequest(xdocRequest, billNode, "TermsRef", this.fldTerms);


				// add memo
				localSession.AppendRequest(xdocRequest, billNode, "Memo", this.fldMemo);
				// add lines
				AddOrUpdateDetails(addIt, xdocRequest, billNode);

				// actually make request
				if (!localSession.Response(xdocRequest, responseName, this.FullName, addServiceVersion, out xdocResponse, out resultsList,
					out message))
				{
					return false;
				}
			}
			catch (DALROTIXException e)
			{
				string msg = string.Format("Cannot add/update Bill: {0}, {1}", this.FullName, e.Message);
				// A DALROTIXException keeps its status code and documents when it is wrapped as
				// 3012; any other exception becomes 3013.
				throw new DALROTIXException(this, 3012, msg, e.StatusCode, e.SourceDocument, e.ResultDocument, e);
			}
			catch (Exception e)
			{
				string msg = string.Format("Cannot add/update Bill: {0}, {1}", this.FullName, e.Message);
				throw new DALROTIXException(this, 3013, msg, e);
			}
			finally
			{ // reset
				localSession.AllowBlanks = true;
			}

			// see if we need to update fields
			try
			{
				// Only a BillRet reply is read back. TransferIn clears this object first, so the
				// ID, EditSequence and totals it holds afterwards come from the reply, not from
				// the values that were sent.
				if (resultsList.Count > 0 && resultsList.Item(0).Name.Equals("BillRet"))
				{
					XmlNode billRet = resultsList.Item(0);
					// Only the first result is used; any extra results are just logged.
					if (resultsList.Count > 1)
					{
						string msg3 = "More than 1 child node";
						DALROTIXInfo.CurrentLogger.logInfo(msg3);
					}
					// transfer the non-trivial response info
					this.TransferIn(billRet);
				}
			}
			catch (Exception exc)
			{
				string msg1 = "Cannot add/update Bill " + this.FullName;
				// Errors while reading the reply back become code 3014, after the request itself
				// has already succeeded.
				throw new DALROTIXException(this, 3014, msg1, exc);
			}

			// default message contents
			message = this.FullName;
			if (addIt)
			{
				// currentStatus is set only after a request succeeds, and message then holds the
				// bill's FullName.
				currentStatus = enUpdateStatus.Added;
			}
			else
			{
				currentStatus = enUpdateStatus.Changed;
			}
			return true;
		}

		private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmBillNode)
		{
			// When a bill has no lines, nothing about lines is added to the request. Otherwise
			// expense lines are appended before item lines.
			if (itemLines.Count < 1 && expenseLines.Count < 1)
			{
				return;
			}
			foreach (BillExpenseDetail detail in expenseLines)
			{
				detail.AddOrUpdate(addIt, xdocRequest, xelmBillNode);
			}
			foreach (BillDetail detail in itemLines)
			{
				detail.AddOrUpdate(addIt, xdocRequest, xelmBillNode);
			}
		}

		/// <summary>
		/// List of the object
		/// </summary>
		/// <param name="inFilter"></param>
		public Bill[] List(params Filter[] inFilter)
		{
			try
			{
				// A null query result gives null, not an empty array.
				XmlNodeList inData = Query(inFilter);
				if (inData != null)
				{
					Bill[] oData = new Bill[inData.Count];
					for (int i = 0; i < inData.Count; i++)
					{
						// A row that cannot be parsed leaves a null entry at its index, so the
						// array always has one slot per result and callers must allow for nulls.
						try
						{
							oData[i] = new Bill(inData[i], this.CurrentSession);
						}
						catch (Exception)
						{
						}
					}
					return oData;
				}
				else
				{
					return null;
				}
			}
			catch (Exception exc)
			{
				// Errors from the query are wrapped as code 3010.
				throw new DALROTIXException(3010, "Cannot create a list of Bills", exc);
			}
		}
		/// <summary>
		/// Create an item receipt data set from a list
		/// </summary>
		/// <param name="qryFilter"></param>
		/// <returns></returns>
		public DALROTIXQuickItemReceipt Receipts(params Filter[] qryFilter)
		{
			DALROTIXQuickItemReceipt dsData = new DALROTIXQuickItemReceipt();
			try
			{
				Bill[] data = this.List(qryFilter);
				if (data != null)
				{
					// Only item lines are turned into rows; expense lines are left out. A bill
					// with no item lines adds no rows.
					foreach (Bill r in data)
					{
                        System.Collections.Generic.List<BillDetail> lines = r.ItemLines;
						foreach (BillDetail d in lines)
						{
							// Each row repeats the bill header next to one item line. For example,
							// a bill with three item lines gives three rows that share the same
							// TxnID and TotalAmount.
							DALROTIXQuickItemReceipt.ItemReceiptDataRow row = Bill.ReceiptRow(dsData, r, d);
							dsData.ItemReceiptData.Rows.Add(row);
						}
					}
				}
			}
			catch (Exception exc)
			{
				throw new DALROTIXException(3011, "Cannot create a Bill DataSet", exc);
			}
			return dsData;
		}
		protected static DALROTIXQuickItemReceipt.ItemReceiptDataRow ReceiptRow(DALROTIXQuickItemReceipt dsData, Bill sourceReceipt,
			BillDetail sourceDetail)
		{
			// empty dataset to build the rows
			DALROTIXQuickItemReceipt emptyData = new DALROTIXQuickItemReceipt();
			// The row is created from dsData's table so it fits that table's schema; the caller
			// adds it.
			DALROTIXQuickItemReceipt.ItemReceiptDataRow outRow = dsData.ItemReceiptData.NewItemReceiptDataRow();
			// header stuff
			outRow.TxnID = sourceReceipt.ID;
			outRow.TxnNumber = sourceReceipt.TxnNumber;
			outRow.Vendor = sourceReceipt.Vendor;
			outRow.APAccount = sourceReceipt.APAccount;
			outRow.TransDate = sourceReceipt.TxnDate;
			// TotalAmount takes AmountDue, not OpenAmount.
			outRow.TotalAmount = sourceReceipt.AmountDue;
			outRow.RefNumber = sourceReceipt.FullName;
			outRow.Memo = sourceReceipt.Memo;
			// line stuff
			outRow.ItemID = sourceDetail.ItemID;
			outRow.ItemDescription = sourceDetail.Description;
			outRow.Quantity = sourceDetail.Quantity;
			outRow.Cost = sourceDetail.Cost;
			outRow.Amount = sourceDetail.Amount;
			outRow.Customer = sourceDetail.Customer;
			outRow.Class = sourceDetail.Class;
			outRow.BillableStatus = sourceDetail.BillableStatus.ToString();

			return outRow;
		}
		#endregion
	}
}
