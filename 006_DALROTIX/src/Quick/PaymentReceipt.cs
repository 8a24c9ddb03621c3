/*--------------------------------------------------------------------------
 *  PaymentReceipt.cs 
 *	This class describes the Payment Receipts we pass into QuickBooks.
 *--------------------------------------------------------------------------
*/

using System;
using System.Collections;
using System.Xml;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for PaymentReceipt.
	/// </summary>
	public class PaymentReceipt : BaseFileObject
	{
		/// <summary>
		/// Time this record was created
		/// </summary>
		private DateTime fldTimeCreated;
		/// <summary>
		/// Last time this record was modified
		/// </summary> 
		private DateTime fldTimeModified;
		/// <summary>
		/// Revision this was created
		/// </summary> 
		private string fldEditSequence;
		/// <summary>
		/// Customer reference of the payment. Clear replaces it with an empty FullNameListID, so
		/// the Customer getter normally returns that object's FullName rather than the "" fallback.
		/// </summary>
		private FullNameListID fldCustomer;

		/* the A/R account of the payment */
		private FullNameListID fldARAccount;
		/// <summary>
		/// Reset to DateTime.Now by Clear, so a new receipt sent without setting TxnDate carries
		/// the time it was cleared.
		/// </summary>
		private DateTime fldTxnDate;
		/// <summary>
		/// Holds -1 after Clear until a TxnNumber node is read. AddOrUpdate never sends it.
		/// </summary>
		private int fldTxnNumber;
		private double fldTotalAmount;
		private FullNameListID fldPaymentMethod;
		private string fldMemo;
		
		/* the account to deposit the payment into */
		private FullNameListID fldDepositToAccount;

		/* the remaining balance on the payment */
		private double fldUnusedPayment;
		
		/* the remaining balance on the payment (crdits) */
		private double fldUnusedCredits;

		/// <summary>
		/// Only sent when no details are attached, as AddOrUpdate writes either the detail lines or
		/// IsAutoApply, never both.
		/// </summary>
		private bool fldIsAutoApply;

		/// <summary>
		/// PaymentReceiptDetail objects, filled by TransferIn from AppliedToTxnRet nodes and by
		/// AddDetail. Clear replaces the list, so every TransferIn rebuilds it from the response.
		/// </summary>
		private ArrayList details;

		/// <summary>
		/// Write-only: the flag cannot be read back through this class.
		/// </summary>
		public bool IsAutoApply
		{
			set { fldIsAutoApply = value; }
		}

		/* Getters/setters */
		public double UnusedPayment
		{
			get { return fldUnusedPayment; }
		}

		public double UnusedCredits
		{
			get { return fldUnusedCredits; }
		}

		public string Memo
		{
			get
			{
				return fldMemo;
			}
			set
			{
				// TransferIn assigns fldMemo directly, so a memo read from a response does not
				// pass through this limit.
				fldMemo = DALROTIXConvert.maxString(value,4095);
			}
		}

		public DateTime TxnDate
		{
			get
			{
				return fldTxnDate;
			}
			set
			{
				fldTxnDate=value;
			}
		}

		public int TxnNumber
		{
			get
			{
				return fldTxnNumber;
			}
			set
			{
				fldTxnNumber = value;
			}
		}

		/// <summary>
		/// AddDetail adds each detail's Amount here. For example, after Clear (0) and details of 40
		/// and 60, the total is 100. Setting it later overwrites that sum.
		/// </summary>
		public double TotalAMount
		{
			get { return fldTotalAmount; }
			set { fldTotalAmount = value; }
		}

		public string PaymentMethod
		{
			get 
			{
				// The "" branch only matters if the field was never initialised, because Clear and
				// TransferIn both leave a non-null object.
				if (fldPaymentMethod == null)
					return "";
				else
					return fldPaymentMethod.FullName;
			}
			set 
			{
				// The reference is created on demand, so setting the name never fails on a missing
				// object.
				if (fldPaymentMethod == null)
					fldPaymentMethod = new FullNameListID();
				fldPaymentMethod.FullName = value;
			}
		}

		public string DepositToAccount
		{
			get 
			{
				if (fldDepositToAccount == null)
					return "";
				else
					return fldDepositToAccount.FullName;
			}
			set 
			{
				if (fldDepositToAccount == null)
					fldDepositToAccount = new FullNameListID();
				fldDepositToAccount.FullName = value;
			}
		}

		public string Customer
		{
			get 
			{
				if (fldCustomer == null)
					return "";
				else
					return fldCustomer.FullName;
			}
			set 
			{
				if (fldCustomer == null)
					fldCustomer = new FullNameListID();
				fldCustomer.FullName = value;
			}
		}

		/// <summary>
		/// Unlike Customer and the other reference properties, this exposes the FullNameListID
		/// object itself, so callers can set the reference as a whole.
		/// </summary>
		public FullNameListID ARAccount
		{
			get 
			{
				return fldARAccount;
			}
			set 
			{
				fldARAccount = value;
			}
		}



		public PaymentReceipt(Session inSession) : base("", inSession){ Clear();}
		
		/// <summary>
		/// Used to build a receipt straight from a returned XML node; TransferIn does the parsing.
		/// </summary>
		private PaymentReceipt(XmlNode inData, Session inSession) : base("", inSession)
		{
			Clear();
			TransferIn(inData);
		}

		public override string ClassName() {return "PaymentReceipt";}

		/// <summary>
		/// Clear the arrays we are storing
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
			// base.Clear runs first, then every local field gets its default: timestamps now,
			// TxnNumber -1, amounts 0, references as empty objects, and a fresh details list.
			fldTimeCreated = DateTime.Now;
			fldTimeModified = DateTime.Now;
			fldEditSequence = "";
			fldCustomer = new FullNameListID();
			fldARAccount = new FullNameListID();
			fldTxnDate = DateTime.Now;
			fldTxnNumber = -1;
			fldTotalAmount = 0.0d;
			fldPaymentMethod = new FullNameListID();
			fldMemo = "";
			fldDepositToAccount = new FullNameListID();
			fldUnusedPayment = 0.0d;
			fldUnusedCredits = 0.0d;
			fldIsAutoApply = false;
			details = new ArrayList();
		}

		/// <summary>
		/// Protected Methods
		/// </summary>
		/**
		 *  Query payment receipt 
		 */
		protected override string QueryRequest()  { return "ReceivePaymentQueryRq"; }
		
		protected override string QueryResponse() { return "ReceivePaymentQueryRs"; }

		public override enObjectType ObjectType() { return enObjectType.ReceivePaymentRet; }

		protected override	enObjectClass ObjectClass() { return enObjectClass.Transaction; }

		/*
		 *  This method moves the data from the XML fields into usable
		 *  variables within the class.  We do check for information here 
		 *  (nodes that might indicate an error).
		 */
		protected override void TransferIn(XmlNode inData)
		{
			// Clearing first means fields absent from the node keep defaults rather than values
			// from an earlier load, which matters when the add response is reloaded into this
			// object.
			Clear();
			originalData = inData;
			if (inData == null) return;
			if (!inData.HasChildNodes) return;
			XmlNodeList inList = inData.ChildNodes;
			
			foreach (XmlNode inNode in inList)
			{
				try
				{
					// Each AppliedToTxnRet detail takes whatever ID is set when its node is
					// reached, so the detail only gets this receipt's TxnID if that node comes
					// earlier among the children.
					if (inNode.Name.Equals("RefNumber"))
                        this.SetName(inNode.InnerText);
					else if (inNode.Name.Equals("TxnID"))
                        this.SetID(  inNode.InnerText);
					else if (inNode.Name.Equals("TimeCreated"))
						this.fldTimeCreated = xmlToDateTime(inNode.InnerText);
					else if (inNode.Name.Equals("TimeModified"))
						this.fldTimeModified = xmlToDateTime(inNode.InnerText);
					else if (inNode.Name.Equals("EditSequence"))
						this.fldEditSequence = inNode.InnerText;
					else if (inNode.Name.Equals("TxnNumber"))
						fldTxnNumber = xmlToInt(inNode.InnerText);
					else if (inNode.Name.Equals("CustomerRef"))
						fldCustomer = new FullNameListID(inNode);
					else if (inNode.Name.Equals("ARAccountRef"))
						fldARAccount = new FullNameListID(inNode);
					else if (inNode.Name.Equals("TxnDate"))
						fldTxnDate = xmlToDateTime(inNode.InnerText);
					else if (inNode.Name.Equals("TotalAmount"))
						fldTotalAmount = xmlToDouble(inNode.InnerText);
					else if (inNode.Name.Equals("PaymentMethodRef"))
						fldPaymentMethod = new FullNameListID(inNode);
					else if (inNode.Name.Equals("Memo"))
						fldMemo = inNode.InnerText;
					else if (inNode.Name.Equals("DepositToAccountRef"))
						fldDepositToAccount = new FullNameListID(inNode);
					else if (inNode.Name.Equals("UnusedPayment"))
						fldUnusedPayment = xmlToDouble(inNode.InnerText);
					else if (inNode.Name.Equals("UnusedCredits"))
						fldUnusedCredits = xmlToDouble(inNode.InnerText);
					else if (inNode.Name.Equals("AppliedToTxnRet"))
					{
						PaymentReceiptDetail detail = new PaymentReceiptDetail(this.ID, inNode, this.CurrentSession);
						details.Add(detail);
					}
					else if (inNode.Name.Equals("DataExtRet"))
					{
						DataExtTransaction dataExt = new DataExtTransaction(inNode, this.ObjectType(), this.ID, "");
						dataExtensions.Add(dataExt);
					}
				}
				catch (Exception ex)
				{
					// A failing node is logged and skipped; the loop goes on, and that field keeps
					// its Clear value.
					DALROTIXInfo.CurrentLogger.logError(ex.Message);
				}
			} // foreach
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			double maxVersion = 1.1d;
			XmlNodeList results = base.Query(maxVersion, inFilter);
			return results;
		}


		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.nNotSet;
		}

		/// <summary>
		/// ParentID is stamped with the ID at the time of the call, so for a receipt not yet added
		/// it is the ID set before Add.
		/// </summary>
		public void AddDetail(PaymentReceiptDetail inDetail)
		{
			inDetail.ParentID = this.ID;
			TotalAMount += inDetail.Amount;
			details.Add(inDetail);
		}

		public bool Add(out string message)
		{
			return AddOrUpdate(true, out message);
		}

		/// <summary>
		/// Common method for Add and Update
		/// </summary>
		/// <param name="addIt"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		private bool AddOrUpdate(bool addIt, out string message)
		{
			// The add path uses version 1.1 with ReceivePaymentAdd names; the modify path uses 6.0
			// with ReceivePaymentMod names.
			double maxVersion;
			XmlDocument theRequest;
			XmlElement theRequestNode;
			XmlDocument theResult;
			XmlNodeList theFields;
			string request;
			string nodeName;
			string responseName;

			if (addIt)
			{
				maxVersion = 1.1d;
				request = "ReceivePaymentAddRq";
				nodeName = "ReceivePaymentAdd";
				responseName = "ReceivePaymentAddRs";
			}
			else
			{
				maxVersion = 6.0d;
				request = "ReceivePaymentModRq";
				nodeName = "ReceivePaymentMod";
				responseName = "ReceivePaymentModRs";
			}

			/*
			 * The customer names and the ref numbers must be unique.
			 */
			try
			{
				theRequest = localSession.MakeRequest(request, nodeName, out theRequestNode);

				if (addIt)
				{
					// Blanks are disallowed only while an add request is built. The finally block
					// sets AllowBlanks back to true on every exit, including the early return and
					// thrown exceptions.
					localSession.AllowBlanks = false;
					// A name of a single space is treated as no reference number.
					if (FullName == " ") SetName("");
				}
				else
				{
					localSession.AppendRequest(theRequest, theRequestNode, "TxnID", this.ID);
					// When EditSequence is null, the update stops before anything is sent and the
					// method returns false with this message.
					if (fldEditSequence == null)
					{
						message = "Cannot update: EditSequence is blank for " + this.FullName; 
						return false;
					}
					localSession.AppendRequest(theRequest, theRequestNode, "EditSequence", this.fldEditSequence);
				}
				localSession.AppendRequest(theRequest, theRequestNode, "CustomerRef", fldCustomer);
			
				localSession.AppendRequest(theRequest, theRequestNode, "ARAccountRef", fldARAccount);

				localSession.AppendRequest(theRequest, theRequestNode, "TxnDate", fldTxnDate);
				localSession.AppendRequest(theRequest, theRequestNode, "RefNumber", this.FullName);
				localSession.AppendRequest(theRequest, theRequestNode, "TotalAmount", CCRQConvert.Amount(this.fldTotalAmount));
				localSession.AppendRequest(theRequest, theRequestNode, "PaymentMethodRef", fldPaymentMethod);
				localSession.AppendRequest(theRequest, theRequestNode, "Memo", this.fldMemo);
				localSession.AppendRequest(theRequest, theRequestNode, "DepositToAccountRef", this.fldDepositToAccount);

				// For example, with two details, two applied-to entries are written and
				// IsAutoApply is left out. With none, only the IsAutoApply flag is sent.
				if (details.Count > 0)
				{
					this.AddOrUpdateDetails(addIt, theRequest, theRequestNode);
				}
				else
				{
					localSession.AppendRequest(theRequest, theRequestNode, "IsAutoApply", this.fldIsAutoApply);
				}

				// On failure, message comes from Response, except status 3120, whose message is
				// replaced by a fixed text carrying code 3703 and logged.
				if (!localSession.Response(theRequest, responseName, this.FullName, maxVersion, out theResult, out theFields, out message))
				{
					if (localSession.StatusCode == 3120)
					{
						// do not change message content, is externalized!
						message = String.Format("Cannot add/update payment receipt: {0}, {1}", "3703", "A/R Account mismatch, cannot find invoice");
						DALROTIXInfo.CurrentLogger.logInfo(message);
					}
					return false;
				}
			}
			catch (DALROTIXException ccre)
			{
				// do not change message content, is externalized!
				string errMessage = String.Format("Cannot add/update payment receipt: {0}, {1}", this.FullName, ccre.Message);
				DALROTIXInfo.CurrentLogger.logCritical(ccre.Message);
				// Library exceptions are rewrapped as 3700, keeping their status code and request
				// and result documents. Other exceptions become 3701.
				throw new DALROTIXException(this, 3700, 
					errMessage,
					ccre.StatusCode, ccre.SourceDocument, ccre.ResultDocument, ccre); 
			}
			catch (Exception ex)
			{
				// do not change message content, is externalized!
				string errMessage = String.Format("Cannot add/update payment receipt: {0}, {1}", this.FullName, ex.Message);
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 3701, errMessage, ex);
			}
			finally 
			{
				localSession.AllowBlanks = true;
			}
			try
			{
				// On success, the first returned field, if it is a ReceivePaymentRet, is reloaded
				// through TransferIn. This refreshes ID, EditSequence, TxnNumber and details from
				// the response. With no fields, the object keeps its sent values.
				if (theFields.Count > 0 && theFields.Item(0).Name.Equals("ReceivePaymentRet"))
				{
					XmlNode theNode = theFields.Item(0);
					TransferIn(theNode);
				}
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				// A failure while reading the response is thrown as 3023 even though the request
				// itself succeeded.
				throw new DALROTIXException(this, 3023, 
					"Cannot add/update payment receipt:" + this.FullName, ex );
			}

			// After the reload, FullName holds the RefNumber from the response.
			message = this.FullName;
			if (addIt)
			{
				currentStatus = enUpdateStatus.Success_Insert;
			}
			else
			{
				currentStatus = enUpdateStatus.Success_Modify;
			}
			return true;
		}

		private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmMasterNode)
		{
			// Guards the direct call path; AddOrUpdate only calls this when details is non-empty.
			if (details == null || details.Count < 1) return;
			foreach (PaymentReceiptDetail detail in details)
			{
				// Each detail appends its own elements under the master node, in the order the
				// details were added or loaded.
				detail.AddOrUpdate(addIt, xdocRequest, xelmMasterNode);
			}

		}
	}
}
