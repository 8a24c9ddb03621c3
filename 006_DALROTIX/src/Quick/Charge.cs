/*
 * Holds one charge transaction, fills it from a response node in TransferIn, and sends it as a
 * ChargeAddRq in Add through the session. Add returns false when the session reports a failed
 * response and throws DALROTIXException on exceptions. On success it copies the ID, times,
 * EditSequence and RefNumber from the returned ChargeRet back into the object. Clear resets every
 * field and is run by the constructor, so the FullNameListID fields exist before any property
 * reads them. Query returns null, so this class cannot list charges.
 */
using System;
using System.Xml;
using DALROTIX;
using DALROTIX.Quick;
namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for Charge
	/// </summary>
	public class Charge:BaseFileObject
	{
		//*********************************
		// Instance Members
		//*********************************
		private string fldEditSequence;
		/// <summary>
		/// The creation and modification times, EditSequence and TxnNumber are set only from
		/// response data; no property shown exposes them, and Add does not send them.
		/// </summary>
		private DateTime fldTimeCreated;
		private DateTime fldTimeModified;
		private int fldTxnNumber;
		private DateTime fldTxnDate;
		/// <summary>
		/// The reference fields are read through .FullName by the properties, so they must never be
		/// null; Clear and TransferIn always assign a new instance.
		/// </summary>
		private FullNameListID fldCustomer;
		private FullNameListID fldItem;
		private double fldQuantity;
		private double fldRate;
		private double fldAmount;
		private string fldDescription;
		private FullNameListID fldARAccount;
		private FullNameListID fldClass;
		private DateTime fldBilledDate;
		private DateTime fldDueDate;
		private FullNameListID fldOverride;
		//*********************************
		// Constructors
		//*********************************
		/// <summary>
		/// This constructor defines a new empty Charge object.
		/// </summary>
		public Charge(Session inSession): base ("", inSession)
		{
			// Clears
			Clear();
		}
		//*********************************
		// Class Properties
		//********************************
		public string Customer
		{
			get { return fldCustomer.FullName;}
			// Values longer than 209 characters are cut by maxString; for example, a 250-character
			// name keeps only its first 209.
			set { fldCustomer.FullName = BaseFileObject.maxString(value, 209); }
		}
		public DateTime TxnDate
		{
			get { return fldTxnDate;}
			set { fldTxnDate = value; }
		}
		public string Item
		{
			get { return fldItem.FullName; }
			// Unlike the other reference properties, the item name is stored without a length cap.
			set { fldItem.FullName = value; }
		}
		public double Quantity
		{
			get { return fldQuantity;}
			set { fldQuantity = value; }
		}
		public double Rate
		{
			get { return fldRate; }
			set { fldRate = value; }
		}
		public double Amount
		{
			get { return fldAmount; }
			set { fldAmount = value; }
		}
		public string Description
		{
			get { return fldDescription;}
			// The description is capped at 4095 characters.
			set { fldDescription = BaseFileObject.maxString(value, 4095); }
		}
		public string ARAccount
		{
			get { return fldARAccount.FullName;}
			// The account name is capped at 159 characters, as are Class and Override.
			set { fldARAccount.FullName = BaseFileObject.maxString(value, 159); }
		}
		public string Class
		{
			get {return fldClass.FullName;}
			set {fldClass.FullName = BaseFileObject.maxString(value, 159);}
		}
		public DateTime BilledDate
		{
			get { return fldBilledDate;}
			set { fldBilledDate = value; }					
		}
		public DateTime DueDate
		{
			get { return fldDueDate; }
			set { fldDueDate = value; }
		}
		public string Override
		{
			get { return fldOverride.FullName;}
			// Override is filled from OverrideItemAccountRef in TransferIn, but Add does not
			// append it to the request.
			set { fldOverride.FullName = BaseFileObject.maxString(value, 159); }
		}
		
		// Query Request
		protected override string QueryRequest ()
		{
			return "ChargeQueryRq";
		}
		// Query Response
		protected override string QueryResponse ()
		{
			return "ChargeQueryRs";
		}
		public override enObjectType ObjectType ()
		{
			return enObjectType.Charge;
		}
		protected override enObjectClass ObjectClass ()
		{
			return enObjectClass.TxnObject;
		}
		protected override void TransferIn (XmlNode inData)
		{
			// Clearing first means any element missing from inData leaves its default value rather
			// than a value from an earlier load. originalData is stored even when inData is null.
			Clear();
			// Store original data
			originalData = inData;

			// Check inData
			if (inData == null) { return;}
			if (!inData.HasChildNodes) { return;}
			// Walk the ChildNodes
			XmlNodeList children = inData.ChildNodes;
			// Child elements whose names match none of the branches are ignored.
			foreach (XmlNode curNode in children)
			{
				// Each child is parsed in its own try block. If TxnNumber is not an integer, for
				// example, the error is logged, that field keeps its cleared value, and the
				// remaining children are still read.
				try
				{
					if (curNode.Name.Equals("RefNumber"))
						this.SetName(curNode.InnerText);
					else if (curNode.Name.Equals("TxnID"))
						this.SetID(curNode.InnerText);
					else if (curNode.Name.Equals("TimeCreated"))
						fldTimeCreated = xmlToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("TimeModified"))
						fldTimeModified = xmlToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("EditSequence"))
						fldEditSequence = curNode.InnerText;
					else if (curNode.Name.Equals("TxnNumber"))
						fldTxnNumber = int.Parse(curNode.InnerText);
					else if (curNode.Name.Equals("TxnDate"))
						fldTxnDate = xmlToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("CustomerRef"))
						fldCustomer = new FullNameListID(curNode);
					else if (curNode.Name.Equals("ItemRef"))
						fldItem = new FullNameListID(curNode);
					else if (curNode.Name.Equals("Quantity"))
						fldQuantity = DALROTIXConvert.Double(curNode.InnerText);
					else if (curNode.Name.Equals("Rate"))
						fldRate = DALROTIXConvert.Double(curNode.InnerText);
					else if (curNode.Name.Equals("Amount"))
						fldAmount = DALROTIXConvert.Double(curNode.InnerText);
					else if (curNode.Name.Equals("Desc"))
						fldDescription = curNode.InnerText;
					else if (curNode.Name.Equals("ARAccountRef"))
						fldARAccount = new FullNameListID(curNode);
					else if (curNode.Name.Equals("ClassRef"))
						fldClass = new FullNameListID(curNode);
					else if (curNode.Name.Equals("BilledDate"))
						fldBilledDate = xmlToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("DueDate"))
						fldDueDate = xmlToDateTime(curNode.InnerText);
					else if (curNode.Name.Equals("OverrideItemAccountRef"))
						fldOverride = new FullNameListID(curNode);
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
		// Methods  protected
		//*********************************
		protected void Clear ()
		{
			// Clear Parent
			base.Clear ();
			fldEditSequence = "";
			// Dates default to the current time rather than an empty value, so a new Charge passed
			// to Add carries today's TxnDate, BilledDate and DueDate unless they are set.
			fldTimeCreated = DateTime.Now;
			fldTimeModified = DateTime.Now;
			fldTxnDate = DateTime.Now;
			fldTxnNumber = 0;
			fldCustomer = new FullNameListID();
			fldItem = new FullNameListID();
			fldQuantity = 0;
			fldRate = 0;
			fldAmount = 0;
			fldDescription = "";
			fldARAccount = new FullNameListID();
			fldClass = new FullNameListID();
			fldBilledDate = DateTime.Now;
			fldDueDate = DateTime.Now;
			fldOverride = new FullNameListID();
		}

		/// <summary>
		/// Returns null, so no query request is ever built for Charge.
		/// </summary>
		protected override XmlNodeList Query (params Filter[] inFilter)
		{
			return null;
		}
		public override string ClassName ()
		{
			return "Charge";
		}
		public override enQBProduct QBProductRequired ()
		{
			return enQBProduct.All;
		}
		public bool Add (out string message)
		{
			// This version number is passed to Response together with the request.
			double requestVersion = 2.0;
			XmlNodeList listRet;
			try
			{
				// Make Request
				XmlElement xelmNode;
				XmlDocument xdoc = localSession.MakeRequest("ChargeAddRq", "ChargeAdd", out xelmNode);
				// The finally block sets this back to true on every exit from the try block,
				// including the early return false and any exception.
				localSession.AllowBlanks = false;
				// A name of a single space is changed to empty before it is sent as RefNumber.
				if (this.FullName == " ") this.SetName("");
				localSession.AppendRequest(xdoc, xelmNode, "CustomerRef", fldCustomer);
				localSession.AppendRequest(xdoc, xelmNode, "TxnDate", fldTxnDate);
				localSession.AppendRequest(xdoc, xelmNode, "RefNumber", this.FullName);
				localSession.AppendRequest(xdoc, xelmNode, "ItemRef", fldItem);
				localSession.AppendRequest(xdoc, xelmNode, "Quantity", fldQuantity);
				localSession.AppendRequest(xdoc, xelmNode, "Rate", fldRate);
				// Amount is formatted with CCRQConvert.Amount, while Quantity and Rate are
				// appended as raw doubles.
				localSession.AppendRequest(xdoc, xelmNode, "Amount", CCRQConvert.Amount(fldAmount));
				localSession.AppendRequest(xdoc, xelmNode, "Desc", fldDescription);
				localSession.AppendRequest(xdoc, xelmNode, "ARAccountRef", fldARAccount);
				localSession.AppendRequest(xdoc, xelmNode, "ClassRef", fldClass);
				localSession.AppendRequest(xdoc, xelmNode, "BilledDate", fldBilledDate);
				localSession.AppendRequest(xdoc, xelmNode, "DueDate", fldDueDate);

				// Get Response
				XmlDocument xdocResponse;
				// When Response fails, the method returns false with the message Response
				// produced, and the object's fields are left unchanged.
				if (!localSession.Response(xdoc,"ChargeAddRs", this.FullName, requestVersion, out xdocResponse, out listRet, out message)) 
				{
					return false;
				}
			}
			catch (Exception err)
			{
				// Any exception raised while building or sending the request is logged as critical
				// and rethrown with code 3030, keeping the original error as the inner exception.
				string strMessage = string.Format("Cannot add Charge: {0}, {1}", FullName, err.Message);
				DALROTIXInfo.CurrentLogger.logCritical(strMessage);
				throw new DALROTIXException(this, 3030, strMessage, err);
			}
			finally
			{
				localSession.AllowBlanks = true;
			}
			// Check the list in the response
			try
			{
				// Only the first returned node is read, and only if it is named ChargeRet.
				// Otherwise nothing is copied back, but the method still reports success.
				if (listRet.Count > 0 && listRet.Item(0).Name.Equals("ChargeRet"))
				{
					XmlNodeList children = listRet.Item(0).ChildNodes;
					foreach (XmlNode curNode in children)
					{
						if (curNode.Name.Equals("TxnID"))
							this.SetID(curNode.InnerText);
						else if (curNode.Name.Equals("TimeCreated"))
							fldTimeCreated = xmlToDateTime(curNode.InnerText);
						else if (curNode.Name.Equals("TimeModified"))
							fldTimeModified = xmlToDateTime(curNode.InnerText);
						else if (curNode.Name.Equals("EditSequence"))
							fldEditSequence = curNode.InnerText;
						else if (curNode.Name.Equals("RefNumber"))
							this.SetName(curNode.InnerText);
					} 
				}
			}
			catch (Exception err)
			{
				DALROTIXInfo.CurrentLogger.logCritical(err.Message);
				throw new DALROTIXException(this, 3031, "Cannot add Charge " + this.FullName, err);
			}
			// Set Success
			message = this.FullName;
			// On success the message holds FullName, which may by now be the RefNumber from the
			// response, and the status is marked unchanged.
			currentStatus = enUpdateStatus.statusNochange;
			// Return
			return true;
		}
	}
}
