/*
 * Wraps one purchase order transaction that is read from and written to a backend through a
 * Session, using XML requests and responses. Query results are parsed by TransferIn, which first
 * calls Clear and then fills the protected fields, the detail lines, the data extensions and the
 * list of linked invoice IDs. Add and Update both go through AddOrUpdate. AddOrUpdate builds an
 * add or mod request, appends the detail lines, sends the request, and feeds the returned record
 * back through TransferIn. DataList, DataRecord and AddOrderToDataSet flatten the loaded state
 * into rows of a typed DataSet. One instance is reused from record to record, so each TransferIn
 * replaces what was loaded before.
 */
using System;
using System.Collections;
using System.Data;
using System.Xml;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
	/// <summary>
	/// The base is given a single space as the name. On an add with that name still in place,
	/// AddOrUpdate sends an empty RefNumber instead.
	/// </summary>
	public class PurchaseOrder : BaseFileObject
	{
		// Detail lines are public because of the way it was done for Sales Orders: Might be better to follow a model like invoices?
		public PurchaseOrderDetail[] lines;
		/// <summary>
		/// Working list of PurchaseOrderDetail objects. It is replaced by ClearDetails, filled by
		/// TransferIn and AddDetail, and read when sending and when building detail rows.
		/// </summary>
		private ArrayList detailLines;

		/// <summary>
		/// Copied onto every detail line in AddOrUpdateDetails just before that line writes itself
		/// into the request.
		/// </summary>
		private bool allowAddDataExt;

		/// <summary>
		/// Taken from the last record read. On update it is sent back right after TxnID.
		/// </summary>
		protected string fldEditSequence;
		protected DateTime fldTimeCreated;
		protected DateTime fldTimeModified;

		protected DateTime fldTxnDate;
		protected int fldTxnNumber;
		protected FullNameListID fldVendor;
		protected FullNameListID fldClass;
		protected FullNameListID fldShipToEntity;
		protected FullNameListID fldTemplate;
		protected Address fldVendorAddress;
		protected Address fldShipAddress;
		protected FullNameListID fldTerms;
		protected DateTime fldDueDate;
		protected DateTime fldExpectedDate;
		protected FullNameListID fldShipMethod;
		protected string fldFOB;

		protected double fldTotalAmount;

		protected bool fldIsManuallyClosed;
		protected bool fldIsFullyReceived;

		protected string fldMemo;
		protected string fldVendorMsg;
		protected bool fldIsToBePrinted;

		/// <summary>
		/// Holds TxnID strings of linked transactions whose TxnType is exactly "Invoice". A new
		/// list is created on every Clear.
		/// </summary>
		public ArrayList linkedOrderList;

		public PurchaseOrder(Session inSession): base(" ", inSession)
		{
			// Clear sets every field to a default, so a new order holds current-time dates, empty
			// references and an empty detail list.
			Clear();
		}

		public bool AllowAddDataExt
		{
			get
			{
				return allowAddDataExt;
			}
			set
			{
				// When the session fails VersionTest(5.0), the assignment is silently dropped and
				// the earlier value stays.
				if (localSession.VersionTest(5.0))
					allowAddDataExt = value;
			}
		}

		public ArrayList DetailLines
		{
			get
			{
				return detailLines;
			}
		}

		public DateTime TimeCreated
		{
			get
			{
				return fldTimeCreated;
			}
		}

		public DateTime TimeModified
		{
			get
			{
				return fldTimeModified;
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
				fldTxnDate = value;
			}
		}

		public int TxnNumber
		{
			get
			{
				return fldTxnNumber;
			}
		}

		public DateTime ExpectedDate
		{
			get
			{
				return fldExpectedDate;
			}
		}

		public string ShipToEntityID
		{
			get
			{
				// Reads and writes go to the current FullNameListID object. TransferIn swaps in a
				// new object whenever a ShipToEntityRef arrives, so changes made before a read are
				// lost.
				return fldShipToEntity.ListID;
			}
			set
			{
				fldShipToEntity.ListID = value;
			}
		}

		public string ShipToEntityName
		{
			get
			{
				return fldShipToEntity.FullName;
			}
			set
			{
				fldShipToEntity.FullName = value;
			}
		}

		public string VendorID
		{
			get
			{
				return fldVendor.ListID;
			}
			set
			{
				fldVendor.ListID = value;
			}
		}

		public string VendorName
		{
			get
			{
				return fldVendor.FullName;
			}
			set
			{
				fldVendor.FullName = value;
			}
		}

		public string Memo
		{
			get
			{
				return fldMemo;
			}
			set
			{
				// The value goes through maxString with a limit of 4095 before it is stored.
				fldMemo = maxString(value, 4095);
			}
		}

		public string VendorMsg
		{
			get
			{
				return fldVendorMsg;
			}
			set
			{
				// Limited by maxString to 99.
				fldVendorMsg = maxString(value, 99);
			}
		}

		public double TotalAmount
		{
			get
			{
				return fldTotalAmount;
			}
		}

		public string Template
		{
			get
			{
				return fldTemplate.FullName;
			}
			set
			{
				fldTemplate.FullName = value;
			}
		}

		protected override string QueryRequest()
		{
			// The base query machinery uses this name together with QueryResponse to build the
			// request and pick out the answer.
			return "PurchaseOrderQueryRq";
		}

		protected override string QueryResponse()
		{
			return "PurchaseOrderQueryRs";
		}

		public override enObjectType ObjectType()
		{
			return enObjectType.otPurchaseOrder;
		}

		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.ocTransaction;
		}

		/// <summary>
		/// Transfers the data in from query return.
		/// 
		/// Here we make arrays out of the line items.
		/// </summary>
		protected override void TransferIn(XmlNode inData)
		{
			// Clear runs first, so elements missing from this node keep their defaults rather than
			// values left from the previous record.
			Clear();
			originalData = inData;
			if (inData == null)
				return;
			if (!inData.HasChildNodes)
				return;
			XmlNodeList nodes = inData.ChildNodes;
			foreach (XmlNode thisNode in nodes)
			{
				// Each child is parsed inside its own try. A bad value, such as non-numeric text
				// given to int.Parse for TxnNumber, is logged and skipped, and parsing goes on
				// with the next child.
				try
				{
					if (thisNode.Name.Equals("RefNumber"))
						SetName(thisNode.InnerText);
					else if (thisNode.Name.Equals("TxnID"))
						SetID(thisNode.InnerText);
					else if (thisNode.Name.Equals("TimeCreated"))
						fldTimeCreated = xmlToDateTime(thisNode.InnerText);
					else if (thisNode.Name.Equals("TimeModified"))
						fldTimeModified = xmlToDateTime(thisNode.InnerText);
					else if (thisNode.Name.Equals("EditSequence"))
						fldEditSequence = thisNode.InnerText;
					else if (thisNode.Name.Equals("TxnNumber"))
						fldTxnNumber = int.Parse(thisNode.InnerText);
					else if (thisNode.Name.Equals("VendorRef"))
						fldVendor = new FullNameListID(thisNode);
					else if (thisNode.Name.Equals("ClassRef"))
						fldClass = new FullNameListID(thisNode);
					else if (thisNode.Name.Equals("ShipToEntityRef"))
						fldShipToEntity = new FullNameListID(thisNode);
					else if (thisNode.Name.Equals("TemplateRef"))
						fldTemplate = new FullNameListID(thisNode);
					else if (thisNode.Name.Equals("TxnDate"))
						fldTxnDate = xmlToDateTime(thisNode.InnerText);
					else if (thisNode.Name.Equals("VendorAddress"))
						fldVendorAddress = new Address(thisNode);
					else if (thisNode.Name.Equals("ShipAddress"))
						fldShipAddress = new Address(thisNode);
					else if (thisNode.Name.Equals("TermsRef"))
						fldTerms = new FullNameListID(thisNode);
					else if (thisNode.Name.Equals("DueDate"))
						fldDueDate = xmlToDateTime(thisNode.InnerText);
					else if (thisNode.Name.Equals("FOB"))
						fldFOB = thisNode.InnerText;
					else if (thisNode.Name.Equals("ExpectedDate"))
						fldExpectedDate = xmlToDateTime(thisNode.InnerText);
					else if (thisNode.Name.Equals("ShipMethodRef"))
						fldShipMethod = new FullNameListID(thisNode);
					else if (thisNode.Name.Equals("TotalAmount"))
						fldTotalAmount = double.Parse(thisNode.InnerText);
					else if (thisNode.Name.Equals("Memo"))
						fldMemo = thisNode.InnerText;
					else if (thisNode.Name.Equals("VendorMsg"))
						fldVendorMsg = thisNode.InnerText;
					else if (thisNode.Name.Equals("IsToBePrinted"))
					{
						// Only the exact lowercase text "true" sets the flag. "True" or "1" gives
						// false.
						if (thisNode.InnerText == "true")
							fldIsToBePrinted = true;
						else
							fldIsToBePrinted = false;
					}
					else if (thisNode.Name.Equals("IsManuallyClosed"))
					{
						if (thisNode.InnerText == "true")
							fldIsManuallyClosed = true;
						else
							fldIsManuallyClosed = false;
					}
					else if (thisNode.Name.Equals("IsFullyReceived"))
					{
						if (thisNode.InnerText == "true")
							fldIsFullyReceived = true;
						else
							fldIsFullyReceived = false;
					}
					else if (thisNode.Name.Equals("DataExtRet"))
					{
						// Uses the ID in place at this moment, so the extension gets the right
						// owner only if TxnID came earlier among the children.
						DataExtTransaction thisDataEx = new DataExtTransaction(thisNode, ObjectType(), ID, "");
						dataExtensions.Add(thisDataEx);
					}
					else if (thisNode.Name.Equals("PurchaseOrderLineRet"))
					{
						// Plain lines and group lines are both turned into PurchaseOrderDetail and
						// land in the same list.
						PurchaseOrderDetail thisDetail = new PurchaseOrderDetail(ID, thisNode, localSession);
						detailLines.Add(thisDetail);
					}
					else if (thisNode.Name.Equals("PurchaseOrderLineGroupRet"))
					{
						PurchaseOrderDetail thisDetail = new PurchaseOrderDetail(ID, thisNode, localSession);
						detailLines.Add(thisDetail);
					}
					else if (thisNode.Name.Equals("LinkedTxn") && thisNode.HasChildNodes)
					{
						string savedID = "";
						string savedType = "";
						// When TxnID or TxnType occurs more than once, the last occurrence wins.
						// Links of any other type are dropped.
						foreach (XmlNode child in thisNode)
							if (child.Name.Equals("TxnID"))
								savedID = child.InnerText;
							else if (child.Name.Equals("TxnType"))
								savedType = child.InnerText;
						if (savedType == "Invoice")
							linkedOrderList.Add(savedID);
					}
				}
				catch (Exception e)
				{
					DALROTIXInfo.CurrentLogger.logError(e.Message);
				}
				// Set after every child, even one whose parsing threw. A node with at least one
				// child therefore marks the object initialized.
				Initialized = true;
			}
			// Rebuilds the public array so that it has the same count and order as detailLines.
			lines = new PurchaseOrderDetail[detailLines.Count];
			detailLines.CopyTo(lines);
		}

		protected virtual void Clear()
		{
			base.Clear();
			fldEditSequence = "";
			// Dates default to the current time rather than a minimum value, so an order that was
			// never read still carries real-looking dates.
			fldTimeCreated = DateTime.Now;
			fldTimeModified = DateTime.Now;
			fldTxnDate = DateTime.Now;
			fldTxnNumber = 0;
			fldVendor = new FullNameListID();
			fldClass = new FullNameListID();
			fldShipToEntity = new FullNameListID();
			fldTemplate = new FullNameListID();
			fldTerms = new FullNameListID();
			fldShipMethod = new FullNameListID();
			fldVendorMsg = "";
			fldVendorAddress = new Address();
			fldShipAddress = new Address();
			fldIsToBePrinted = false;
			fldIsFullyReceived = false;
			fldIsManuallyClosed = false;
			fldFOB = "";
			fldMemo = "";
			fldDueDate = DateTime.Now;
			fldExpectedDate = DateTime.Now;
			fldTotalAmount = 0.0;
			linkedOrderList = new ArrayList();
			ClearDetails();
			// lines stays null until TransferIn rebuilds it.
			lines = null;
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Queries ask for at most version 2 of the request.
			double qryMaxVer = 2;
			return base.Query(qryMaxVer, inFilter);
		}

		private bool AddOrUpdate(bool addIt, bool doDetails, out string message)
		{
			double maxVer;
			string request;
			string response;
			string responseType;
			if (addIt)
			{
				// An add is sent with a maximum version of 2.0, and a mod with 2.1.
				maxVer = 2.0;
				request = "PurchaseOrderAddRq";
				response = "PurchaseOrderAdd";
				responseType = "PurchaseOrderAddRs";
			}
			else
			{ // Update
				maxVer = 2.1;
				request = "PurchaseOrderModRq";
				response = "PurchaseOrderMod";
				responseType = "PurchaseOrderModRs";
			}

			XmlNodeList results;
			try
			{
				XmlDocument xdocRequest = localSession.MakeRequest(request, response, out XmlElement requestNode);
				if (addIt)
				{
					// Blanks are turned off only for adds. The finally block turns them back on
					// whatever the outcome.
					localSession.AllowBlanks = false;
					if (FullName == " ")
						SetName("");
				}
				else
				{ // Update
					// A mod identifies the record by TxnID and EditSequence before any other field
					// is appended.
					localSession.AppendRequest(xdocRequest, requestNode, "TxnID", ID);
					if (fldEditSequence == null)
					{
						message = "Cannot update: EditSequence is blank for " + FullName;
						return false;
					}
					localSession.AppendRequest(xdocRequest, requestNode, "EditSequence", fldEditSequence);
				}
				localSession.AppendRequest(xdocRequest, requestNode, "VendorRef", fldVendor);
				localSession.AppendRequest(xdocRequest, requestNode, "ClassRef", fldClass);
				localSession.AppendRequest(xdocRequest, requestNode, "ShipToEntityRef", fldShipToEntity);
				// TemplateRef is sent only when the session supports version 3.0 or later.
				if (localSession.SupportedVersionNo >= 3.0)
					localSession.AppendRequest(xdocRequest, requestNode, "TemplateRef", fldTemplate);
				localSession.AppendRequest(xdocRequest, requestNode, "TxnDate", fldTxnDate);
				localSession.AppendRequest(xdocRequest, requestNode, "RefNumber", FullName);
				localSession.AppendRequest(xdocRequest, requestNode, "VendorAddress", fldVendorAddress);
				localSession.AppendRequest(xdocRequest, requestNode, "ShipAddress", fldShipAddress);
				localSession.AppendRequest(xdocRequest, requestNode, "TermsRef", fldTerms);
				localSession.AppendRequest(xdocRequest, requestNode, "DueDate", fldDueDate);
				localSession.AppendRequest(xdocRequest, requestNode, "ExpectedDate", fldExpectedDate);
				localSession.AppendRequest(xdocRequest, requestNode, "ShipMethodRef", fldShipMethod);
				localSession.AppendRequest(xdocRequest, requestNode, "FOB", fldFOB);
				if (!addIt)
					localSession.AppendRequest(xdocRequest, requestNode, "IsManuallyClosed", fldIsManuallyClosed);
				localSession.AppendRequest(xdocRequest, requestNode, "Memo", fldMemo);
				localSession.AppendRequest(xdocRequest, requestNode, "VendorMsg", fldVendorMsg);
				localSession.AppendRequest(xdocRequest, requestNode, "IsToBePrinted", fldIsToBePrinted);
				if (doDetails)
					AddOrUpdateDetails(addIt, xdocRequest, requestNode);
				// On a rejected response, message holds the reason from Response and the method
				// returns false without changing currentStatus.
				if (!(localSession.Response(xdocRequest, responseType, FullName, maxVer, out _, out results, out message)))
					return false;
			}
			catch (DALROTIXException e)
			{
				string msg = $"Cannot add/update purchase order: {FullName}, {e.Message}";
				// Backend failures are rewrapped as code 3092, keeping the status code and both
				// documents. Any other failure becomes code 3093.
				throw new DALROTIXException(this, 3092, msg, e.StatusCode, e.SourceDocument, e.ResultDocument, e);
			}
			catch (Exception e)
			{
				string msg = $"Cannot add/update purchase order: {FullName}, {e.Message}";
				throw new DALROTIXException(this, 3093, msg, e);
			}
			finally
			{
				localSession.AllowBlanks = true;
			}

			try
			{ // Read back the things that were not explicitly added
				// Only the first result is used. TransferIn clears and refills the object, so
				// TxnID, EditSequence, TotalAmount and the detail lines are replaced with the
				// values the backend returns.
				if ((results.Count > 0) && results.Item(0).Name.Equals("PurchaseOrderRet"))
				{
					XmlNode resultNode = results.Item(0);
					TransferIn(resultNode);
				}
			}
			catch (Exception e)
			{
				throw new DALROTIXException(this, 3094, "Cannot add/update purchase order " + FullName, e);
			}

			// On success, message carries the order's RefNumber.
			message = FullName;

			if (addIt)
				currentStatus = enUpdateStatus.usAdded;
			else
				currentStatus = enUpdateStatus.usUpdated;
			return true;
		}

		private void AddOrUpdateDetails(bool addIt, XmlDocument xdocRequest, XmlElement xelmDetailNode)
		{ // Detail lines.
			// No detail elements are written when the list is null or empty.
			if (detailLines == null || detailLines.Count < 1)
				return;
			foreach (PurchaseOrderDetail detail in detailLines)
			{
				detail.AllowAddDataExt = AllowAddDataExt;
				detail.AddOrUpdate(addIt, xdocRequest, xelmDetailNode);
			} // Foreach details.
			return;
		}

		public void AddOrderToDataSet(DALROTIXQuickPurchaseOrder dsOrder, int outerloop, params Filter[] qryFilter)
		{
			// The order row is built first. Then each mapping of type qutCustomOrderField writes
			// into the column named by its OptionValue, and a failure on one mapping is logged
			// without stopping the others.
			DALROTIXQuickPurchaseOrder.PurchaseDataRow orderRow = OrderRow(dsOrder, outerloop);
			ParmletQValue[] cfs = GetCustomFieldMaps();
			if (cfs != null)
				foreach (ParmletQValue t in cfs)
					try
					{
						if (t.OptionType == enQParmUserType.qutCustomOrderField)
						{
							string val = getField((FieldMap)t.mapClassification());
							orderRow[t.OptionValue] = val;
						}
					}
					catch (Exception e)
					{
						DALROTIXInfo.CurrentLogger.logError(e.Message);
					}

			dsOrder.PurchaseData.Rows.Add(orderRow);

			// PurchaseLineRet elements
			try
			{
				// Detail rows are indexed 0, 1, 2 and so on in list order, and each one is stamped
				// with this order's ID. The whole loop shares one try, so an exception stops the
				// remaining details, while rows already added stay.
				if (detailLines.Count > 0)
					for (int i = 0; i < detailLines.Count; i++)
					{
						PurchaseOrderDetail thisDetail = (PurchaseOrderDetail)detailLines[i];
						thisDetail.SetCustomFieldMaps(GetCustomFieldMaps());
						thisDetail.OrderID = ID;
						DALROTIXQuickPurchaseOrder.DetailDataRow detailRow = thisDetail.DetailRow(dsOrder, i);
						// A null row from DetailRow is skipped.
						if (detailRow != null)
							dsOrder.DetailData.Rows.Add(detailRow);
					} // PurchaseLineRet elements
			}
			catch (Exception e)
			{
				DALROTIXInfo.CurrentLogger.logError(e.Message);
			}
		}

		public override string ClassName()
		{
			return "PurchaseOrder";
		}

		public void AddComment(string description)
		{
			// Creates a detail that has only a description. Calling this on a cleared order with a
			// null lines array throws.
			PurchaseOrderDetail newDetail = new PurchaseOrderDetail(ID, localSession);
			newDetail.Description = description;
			int oldLen = lines.Length;
			PurchaseOrderDetail[] newLines = new PurchaseOrderDetail[oldLen + 1];
			// Copies into an array one slot longer. For example, 3 lines become 4, with the
			// comment at index 3.
			Array.Copy(lines, newLines, oldLen);
			int lastIndex = newLines.Length - 1;
			newLines[lastIndex] = newDetail;
			lines = newLines;
		}

		public PurchaseOrderDetail[] Lines()
		{
			return lines;
		}

		public void ClearDetails()
		{
			// A new empty list replaces the old one. The lines array is left as it was.
			detailLines = new ArrayList();
		}

		public void AddDetail(PurchaseOrderDetail inDetail, enObjectType itemType)
		{ // Must be before the add.
			// The order's current ID is copied onto the line, so for a new order this is the ID in
			// place before the add.
			inDetail.OrderID = ID;
			inDetail.LineItemType = itemType;
			detailLines.Add(inDetail);
			return;
		}

		public bool Add(string orderNumber, out string message)
		{ // orderNumber is the RefNumber
			// A blank argument keeps the current name, which may still be the initial single
			// space.
			if (!DALROTIXConvert.IsBlank(orderNumber))
				SetName(orderNumber);
			return AddOrUpdate(true, true, out message); // true: addIt, "A" (has details)
		}

		public bool Update(bool updateDetails, out string message)
		{   // if you do not update details, the detail lines of the order will be left alone
			// With updateDetails false, no detail elements go into the request.
			return AddOrUpdate(false, updateDetails, out message); // false: addIt (is update)
		}

		public override bool updateField(QuickFieldMap theField, string Value, out string message)
		{
			// Custom-field updates are sent against this transaction's type and ID, with no line
			// ID.
			return updateFieldTransaction(theField, ObjectType(), ID, null, Value, out message);
		}

		public bool Find(string inRefNumber)
		{ // Find by ref number
			// Matches on the full reference number through the base Find.
			Filter inFilter = new Filter(enFilterType.eftByRefNumberFull, inRefNumber);
			return Find(inFilter);
		}

		public DALROTIXQuickPurchaseOrder DataList(params Filter[] qryFilter)
		{
			DALROTIXQuickPurchaseOrder orders = new DALROTIXQuickPurchaseOrder();
			int loop = 0;
			try
			{
				// The same object is refilled for every record and ends up holding the last one.
				// Index starts at 1 because loop is incremented first. Only order rows are added,
				// without detail rows.
				XmlNodeList returnnodes = Query(qryFilter);
				if (returnnodes != null)
					foreach (XmlNode node in returnnodes)
					{
						loop++;
						TransferIn(node);
						DALROTIXQuickPurchaseOrder.PurchaseDataRow orderRow = OrderRow(orders, loop);
						orders.PurchaseData.Rows.Add(orderRow);
					}
			}
			catch (Exception e)
			{
				// Any failure, including one during the query, is raised as code 3091.
				throw new DALROTIXException(this, 3091, "Cannot create a DataSet", e);
			}
			return orders;
		}

		protected virtual DALROTIXQuickPurchaseOrder.PurchaseDataRow OrderRow(DALROTIXQuickPurchaseOrder dsOrder, int loop)
		{
			// A failure in any assignment is logged, and the row comes back filled only up to that
			// point.
			DALROTIXQuickPurchaseOrder.PurchaseDataRow row = dsOrder.PurchaseData.NewPurchaseDataRow();
			try
			{
				row.Index = loop;
				row.RefNumber = FullName;
				row.OrderID = ID;
				row.EditSequence = fldEditSequence;
				row.TimeCreated = fldTimeCreated;
				row.TimeModified = fldTimeModified;
				row.TxnNumber = fldTxnNumber;
				row.Vendor = fldVendor.FullName;
				row.Class = fldClass.FullName;
				row.ShipToEntity = fldShipToEntity.FullName;
				row.Template = fldTemplate.FullName;
				row.TransDate = fldTxnDate;
				Address address;
				// A null address is replaced by an empty Address, so the column assignments below
				// still run.
				if (fldVendorAddress == null)
					address = new Address();
				else
					address = fldVendorAddress;
				// Up to six Memo entries fill columns 0 to 5. Any further entries are not copied.
				string[] addr = address.Memo;
				if (addr.Length > 0)
					row.VendorAddress0 = addr[0];
				if (addr.Length > 1)
					row.VendorAddress1 = addr[1];
				if (addr.Length > 2)
					row.VendorAddress2 = addr[2];
				if (addr.Length > 3)
					row.VendorAddress3 = addr[3];
				if (addr.Length > 4)
					row.VendorAddress4 = addr[4];
				if (addr.Length > 5)
					row.VendorAddress5 = addr[5];
				row.VendorCity = address.City;
				row.VendorState = address.State;
				row.VendorPostalCode = address.PostalCode;
				row.VendorCountry = address.Country;
				row.VendorAddressBlock = address.Block;

				if (fldShipAddress == null)
					address = new Address();
				else
					address = fldShipAddress;
				addr = address.Memo;
				if (addr.Length > 0)
					row.ShipAddress0 = addr[0];
				if (addr.Length > 1)
					row.ShipAddress1 = addr[1];
				if (addr.Length > 2)
					row.ShipAddress2 = addr[2];
				if (addr.Length > 3)
					row.ShipAddress3 = addr[3];
				if (addr.Length > 4)
					row.ShipAddress4 = addr[4];
				if (addr.Length > 5)
					row.ShipAddress5 = addr[5];
				row.ShipCity = address.City;
				row.ShipState = address.State;
				row.ShipPostalCode = address.PostalCode;
				row.ShipCountry = address.Country;
				row.ShipAddressBlock = address.Block;

				row.Terms = fldTerms.FullName;
				row.DueDate = fldDueDate;
				row.ExpectedDate = fldExpectedDate;
				row.ShipMethod = fldShipMethod.FullName;
				row.FOB = fldFOB;
				row.TotalAmount = fldTotalAmount;
				row.IsManuallyClosed = fldIsManuallyClosed;
				row.IsFullyReceived = fldIsFullyReceived;
				row.Memo = fldMemo;
				row.VendorMsg = fldVendorMsg;
				row.IsToBePrinted = fldIsToBePrinted;
			}
			catch (Exception e)
			{
				DALROTIXInfo.CurrentLogger.logError(e.Message);
			}

			return row;
		}

		public DALROTIXQuickPurchaseOrder DataRecord()
		{
			DALROTIXQuickPurchaseOrder orders = new DALROTIXQuickPurchaseOrder();
			// Writes the current state as order Index 0, together with its detail rows and mapped
			// custom fields.
			AddOrderToDataSet(orders, 0);

			return orders;
		}

		public static DALROTIXQuickPurchaseOrder DataList(Session inSession, params Filter[] qryFilter)
		{
			// A new instance is created, so the caller's objects are left untouched. Index starts
			// at 0, and unlike the instance DataList, detail rows are included.
			PurchaseOrder created = new PurchaseOrder(inSession);
			DALROTIXQuickPurchaseOrder orders = new DALROTIXQuickPurchaseOrder();
			int loop = 0;
			try
			{
				XmlNodeList returnnodes = created.Query(qryFilter);
				if (returnnodes != null)
					foreach (XmlNode node in returnnodes)
					{
						created.TransferIn(node);
						created.AddOrderToDataSet(orders, loop, qryFilter);
						loop++;
					}
			}
			catch (Exception e)
			{
				// Failures are raised as code 3095, without an owning object.
				throw new DALROTIXException(3095, "Cannot create a DataSet", e);
			}
			return orders;
		}
	}
}
