using System;
using System.Xml;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for PaymentReceiptDetail.
	/// </summary>
	public class PaymentReceiptDetail:BaseFileObject
	{
		//*********************************
		// Instance Members
		//*********************************
		private string fldParentID;
		private enObjectType	 fldTxnType;
		private DateTime fldTxnDate;
		private double fldBalanceRemaining;
		private double fldAmount;
		private double fldDiscountAmount;
		private FullNameListID fldDiscountAccount;
		//*********************************
		// Constructors
		//*********************************
		/// <summary>
		/// Constructor which sets a session and then clears the class.
		/// </summary>
		/// <param name="inSession"></param>
		public PaymentReceiptDetail(Session inSession)
			: base(" ", inSession)
		{
			// Clears
			Clear();
		}
		/// <summary>
		/// Constructor which is internal.
		/// </summary>
		/// <param name="masterID"></param>
		/// <param name="inData"></param>
		/// <param name="inSession"></param>
		internal PaymentReceiptDetail(string masterID, XmlNode inData, Session inSession): base(" ", inSession)
		{
			// Response data that is null or not an AppliedToTxnRet node is ignored, leaving an
			// unset instance that was never cleared and is not marked Initialized.
			if (inData == null) return;
			if (!inData.Name.Equals("AppliedToTxnRet")) return;
			// The master ID is passed on so ParentID and any data extensions built from this node
			// are linked to the owning record.
			TransferIn(inData, masterID);
		}
		//*********************************
		// Class Properties
		//********************************
		/// <summary>
		/// The parent ID of this object. It may be the CompanyFile ID or the ID of an Invoice for example.
		/// </summary>
		public string ParentID
		{
			get { return fldParentID; }
			set { fldParentID = value; }
		}
		/// <summary>
		/// The Transaction Type aka TxnType.
		/// </summary>
		public enObjectType TxnType
		{
			get { return fldTxnType; }
			set { fldTxnType = value; }
		}
		/// <summary>
		/// The Transaction Date aka TxnDate.
		/// </summary>
		public DateTime TxnDate
		{
			get { return fldTxnDate; }
			set { fldTxnDate = value; }
		}
		/// <summary>
		/// The Remaining Balance to be paid.
		/// </summary>
		public double BalanceRemaining
		{
			get { return fldBalanceRemaining;}
		}
		/// <summary>
		/// The Amount that was applied from the Payment to another record.
		/// </summary>
		public double Amount
		{
			get { return fldAmount; }
			set { fldAmount = value; }
		}
		/// <summary>
		/// The Amount of the Discount applied.
		/// </summary>
		public double DiscountAmount
		{
			get { return fldDiscountAmount; }
			set { fldDiscountAmount = value; }
		}
		/// <summary>
		/// The Account Full Name to which the Discount was recorded.
		/// </summary>
		public string DiscountAccount
		{
			// A missing account reads as an empty string instead of throwing, and the setter
			// creates the reference on first use.
			get { if (fldDiscountAccount == null) return ""; else return fldDiscountAccount.FullName;}
			set { if (fldDiscountAccount == null) fldDiscountAccount = new FullNameListID(); fldDiscountAccount.FullName  = value;}
		}
		// Query Request
		protected override string QueryRequest ()
		{
			return "Rq";
		}
		// Query Response
		protected override string QueryResponse ()
		{
			return "Rs";
		}
		public override enObjectType ObjectType ()
		{
			return enObjectType.PaymentReceiptDetail;
		}
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.TxnObject;
		}
		/// <summary>
		/// Empty Query defined since this object can only be instantiated with a ListID and must be read with a GET
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Returning null means a list built from this class always gets nothing, so details
			// only come from their parent's response.
			return null;
		}
		/// <summary>
		/// Empty Transfer In since this class has its own private Transfer In.
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
			// Do Nothing
		}
		//*********************************
		// Methods
		//*********************************
		/// <summary>
		/// This method clears the instance.
		/// </summary>
		protected override void Clear ()
		{
			// Clear Parent
			base.Clear ();

			// Set ID to -1 until Update
			this.SetID("-1");
			// Set Instance variables
			fldParentID = "";
			fldTxnType = enObjectType.UnknownType;
			// The date defaults to the current time, so an unread TxnDate looks like a real date
			// rather than an empty one.
			fldTxnDate = DateTime.Now;
			fldBalanceRemaining = 0;
			fldAmount = 0;
			fldDiscountAmount = 0;
			fldDiscountAccount = new FullNameListID();
		}
		/// <summary>
		/// This method sets the data in the instance of the class with the return data from the QuickBooks message.
		/// </summary>
		/// <param name="inData"></param>
		protected void TransferIn(XmlNode inData, string inParentID)
		{
			// Clear First
			Clear();
			// ParentID is set after Clear, because Clear resets it to an empty string.
			fldParentID = inParentID;

			// Store original data
			originalData = inData;

			// Check inData
			if (inData == null) { return;}
			if (!inData.HasChildNodes) { return;}
			// Walk the ChildNodes
			XmlNodeList children = inData.ChildNodes;
			foreach (XmlNode curNode in children)
			{
				try
				{
					// Each child is read inside its own try, so one bad value is logged and
					// skipped while the rest of the node is still read.
					if (curNode.Name.Equals("TxnID"))
						this.SetID(curNode.InnerText);
					else if (curNode.Name.Equals("RefNumber"))
						this.SetName(curNode.InnerText);
					else if (curNode.Name.Equals("TxnType"))
						fldTxnType = CCRQConvert.ObjectType(curNode.InnerText);
					else if (curNode.Name.Equals("TxnDate"))
						fldTxnDate = DALROTIXConvert.ToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("BalanceRemaining"))
						fldBalanceRemaining = DALROTIXConvert.Double(curNode.InnerText);
					else if (curNode.Name.Equals("Amount"))
						fldAmount = DALROTIXConvert.Double(curNode.InnerText);
					else if (curNode.Name.Equals("DiscountAmount"))
						fldDiscountAmount = DALROTIXConvert.Double(curNode.InnerText);
					else if (curNode.Name.Equals("DiscountAccountRef"))
						fldDiscountAccount = new FullNameListID(curNode);
					else if (curNode.Name.Equals("DataExtRet")) 
					{
						// The extension is given this.ID, so it only gets the real TxnID when
						// TxnID comes before DataExtRet in the node.
						DataExtTransaction dext = new DataExtTransaction(curNode, ObjectType(), fldParentID, this.ID);
						dataExtensions.Add(dext);
					}
				}
				catch (Exception err)
				{
					DALROTIXInfo.CurrentLogger.logError(err.Message);
				}
			}
			// Set Initialized
			this.Initialized = true;
		}

		//*********************************
		// Internal Methods
		//********************************
		/// <summary>
		/// This method appends an add or modify detail node for this class to a Request Message.
		/// </summary>
		internal void AddOrUpdate (bool addIt, XmlDocument xdocRequest, XmlElement xelmMasterNode)
		{
			string strTag;
			if (addIt) strTag = "AppliedToTxnAdd"; else strTag = "AppliedToTxnMod";
			// Create Node
			XmlElement xelmDetail = xdocRequest.CreateElement(strTag);
			xelmMasterNode.AppendChild(xelmDetail);
			// Create sub-elements
			if (this.ID == "") this.SetID("-1");
			localSession.AppendRequest(xdocRequest, xelmDetail, "TxnID", this.ID);
			localSession.AppendRequest(xdocRequest, xelmDetail, "PaymentAmount", CCRQConvert.Amount(fldAmount));
			// Discount amount and account are written only when a discount is set, so a zero
			// discount sends neither element.
			if (fldDiscountAmount != 0)
			{
				localSession.AppendRequest(xdocRequest, xelmDetail, "DiscountAmount", CCRQConvert.Amount(fldDiscountAmount));
				// The account is sent as given, so a discount with no account set still sends the
				// empty reference made by Clear.
				localSession.AppendRequest(xdocRequest, xelmDetail, "DiscountAccountRef", fldDiscountAccount);
			}
		}

		public override string ClassName ()
		{
			return "PaymentReceiptDetail";
		}

		public override enQBProduct QBProductRequired ()
		{
			return enQBProduct.All;
		}

	}
}
