/*
 * Wraps one purchase-order transaction exchanged as XML through a Session. TransferIn fills the
 * header fields and detail lines from a returned order node. AddOrUpdate builds an add or modify
 * request from those same fields, then reloads the object from the response. OrderRow and
 * AddOrderToDataSet copy the current state into a typed purchase-order DataSet. Detail lines live
 * in two places: the detailLines list, which is sent and exported, and the lines array, which
 * TransferIn rebuilds from that list and AddComment extends. TransferIn always calls Clear first,
 * so one instance can walk many query results, as both DataList methods do.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using DALROTIX;
using DALROTIX.Quick;

namespace DALROTIX.Quick
{
	/// <summary>
	/// PurchaseOrderOldForm object represents a QuickBooks PurchaseOrder row
	/// </summary>
	public class PurchaseOrderOldForm : BaseFileObject
	{
		#region Members
		/// <summary>
		/// Array snapshot of detailLines built at the end of TransferIn; it is null after Clear
		/// until the next TransferIn, and AddComment appends only here.
		/// </summary>
		public PurchaseOrderDetailOldForm[] lines;

		/// <summary>
		/// Holds PurchaseOrderDetailOldForm objects; these, not lines, are what AddOrUpdateDetails
		/// writes and AddOrderToDataSet exports.
		/// </summary>
		private ArrayList detailLines;
		private bool allowAddDataExt;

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
		/// TxnIDs of linked transactions whose TxnType is exactly "Invoice"; TransferIn drops links
		/// of any other type.
		/// </summary>
		public System.Collections.ArrayList linkedOrderList;

		#endregion

		#region Construction

		/// <summary>
		/// The base name starts as a single space; AddOrUpdate treats that value as unset and
		/// blanks it before an add.
		/// </summary>
		public PurchaseOrderOldForm(Session inSession)
			: base(" ", inSession)
		{
			this.Clear();
		}
		#endregion

		#region Public Properties

		
		/// <summary>
		/// Until AddDataExt is available, DataExt must be done within each grid.
		/// </summary>
		/// <value></value>
		/// <returns></returns>
		public bool AllowAddDataExt
		{
			get
			{
				return allowAddDataExt;
			}
			// The assignment is silently ignored unless the session passes VersionTest(5), so the
			// value stays false on older sessions; each detail line copies it in
			// AddOrUpdateDetails.
			set
			{
				if (this.localSession.VersionTest(5))
				{
					allowAddDataExt = value;
				}

			}

		}

		

		public ArrayList DetailLines
		{
			get
			{
				return detailLines;
			}
		}

		public System.DateTime TxnDate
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
				return fldShipToEntity.ListID;
			}


			set
			{
				// Changes only the ListID on the existing reference and keeps its FullName.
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
				// Replaces the whole reference object, so a ListID set earlier on the old object
				// is not carried over; set the name before the ID.
				fldShipToEntity = new FullNameListID(value);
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
				// Same as ShipToEntityName: assigning the name discards a VendorID set earlier on
				// the old reference.
				fldVendor = new FullNameListID(value);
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
				// Passed through maxString with a limit of 4095; VendorMsg uses 99.
				fldMemo = BaseFileObject.maxString(value, 4095);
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
				fldVendorMsg = BaseFileObject.maxString(value, 99);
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
				fldTemplate = new FullNameListID(value);
			}
		}

		#endregion

		#region Protected Methods


		protected override void UpdateCustomFieldDefinitions()
		{
		}

		protected override string QueryRequest()
		{
			return "PurchaseOrderQueryRq";
		}

		protected override string QueryResponse()
		{
			return "PurchaseOrderQueryRs";
		}

		public override enObjectType ObjectType()
		{
			return enObjectType.PurchaseOrder;
		}

		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.Transaction;
		}

		protected override void TransferIn(XmlNode inData)
		{
			// Clear runs even on null input, so a null or childless node leaves the object reset,
			// with lines null and Initialized untouched.
			Clear();
			originalData = inData;

			if (inData == null) { return; }
			if (!inData.HasChildNodes) { return; }

			System.Xml.XmlNodeList childRows = inData.ChildNodes;

			// Children are matched by element name and unknown names are skipped; a parse failure
			// in one child is logged and the loop continues, leaving that field at its Clear
			// value.
			foreach (XmlNode childRow in childRows)
			{
				try
				{
					if (childRow.Name.Equals("RefNumber"))
					{
						SetName(childRow.InnerText);
					}
					else if (childRow.Name.Equals("TxnID"))
					{
						SetID(childRow.InnerText);
					}
					else if (childRow.Name.Equals("TimeCreated"))
					{
						TimeCreated = BaseFileObject.xmlToDateTime(childRow.InnerText);
					}
					else if (childRow.Name.Equals("TimeModified"))
					{
						TimeModified = BaseFileObject.xmlToDateTime(childRow.InnerText);
					}
					else if (childRow.Name.Equals("EditSequence"))
					{
						EditSequence = childRow.InnerText;
					}
					else if (childRow.Name.Equals("TxnNumber"))
					{
						// int.Parse throws on non-numeric text; the catch below logs the error and
						// TxnNumber stays 0.
						fldTxnNumber = int.Parse(childRow.InnerText);
					}
					else if (childRow.Name.Equals("VendorRef"))
					{
						fldVendor = new FullNameListID(childRow);
					}
					else if (childRow.Name.Equals("ClassRef"))
					{
						fldClass = new FullNameListID(childRow);
					}
					else if (childRow.Name.Equals("ShipToEntityRef"))
					{
						fldShipToEntity = new FullNameListID(childRow);
					}
					else if (childRow.Name.Equals("TemplateRef"))
					{
						fldTemplate = new FullNameListID(childRow);
					}
					else if (childRow.Name.Equals("TxnDate"))
					{
						fldTxnDate = BaseFileObject.xmlToDateTime(childRow.InnerText);
					}
					else if (childRow.Name.Equals("VendorAddress"))
					{
						fldVendorAddress = new Address(childRow);
					}
					else if (childRow.Name.Equals("ShipAddress"))
					{
						fldShipAddress = new Address(childRow);
					}
					else if (childRow.Name.Equals("TermsRef"))
					{
						fldTerms = new FullNameListID(childRow);
					}
					else if (childRow.Name.Equals("DueDate"))
					{
						fldDueDate = BaseFileObject.xmlToDateTime(childRow.InnerText);
					}
					else if (childRow.Name.Equals("FOB"))
					{
						fldFOB = childRow.InnerText;
					}
					else if (childRow.Name.Equals("ExpectedDate"))
					{
						fldExpectedDate = BaseFileObject.xmlToDateTime(childRow.InnerText);
					}
					else if (childRow.Name.Equals("ShipMethodRef"))
					{
						fldShipMethod = new FullNameListID(childRow);
					}
					else if (childRow.Name.Equals("TotalAmount"))
					{
						// Uses the invariant culture, so "1234.50" reads as 1234.5 whatever the
						// machine locale.
						fldTotalAmount = Double.Parse(childRow.InnerText, System.Globalization.CultureInfo.InvariantCulture);
					}
					else if (childRow.Name.Equals("Memo"))
					{
						fldMemo = childRow.InnerText;
					}
					else if (childRow.Name.Equals("VendorMsg"))
					{
						fldVendorMsg = childRow.InnerText;
					}
					else if (childRow.Name.Equals("IsToBePrinted"))
					{
						// Only the exact lowercase text "true" sets the flag; "True" or "1" read
						// as false.
						if (childRow.InnerText == "true")
						{
							fldIsToBePrinted = true;
						}
						else
						{
							fldIsToBePrinted = false;
						}
					}
					else if (childRow.Name.Equals("IsManuallyClosed"))
					{
						if (childRow.InnerText == "true")
						{
							fldIsManuallyClosed = true;
						}
						else
						{
							fldIsManuallyClosed = false;
						}
					}
					else if (childRow.Name.Equals("IsFullyReceived"))
					{
						if (childRow.InnerText == "true")
						{
							fldIsFullyReceived = true;
						}
						else
						{
							fldIsFullyReceived = false;
						}
					}
					else if (childRow.Name.Equals("DataExtRet"))
					{
						// Uses ID as set so far, so TxnID must precede DataExtRet and line
						// elements in the node for them to carry this order's ID.
						DataExtTransaction de = new DataExtTransaction(childRow, this.ObjectType(), this.ID, "");
						dataExtensions.Add(de);
					}
					else if (childRow.Name.Equals("PurchaseOrderLineRet"))
					{
						PurchaseOrderDetailOldForm pod = new PurchaseOrderDetailOldForm(ID, childRow, localSession);
						detailLines.Add(pod);
					}
					else if (childRow.Name.Equals("PurchaseOrderLineGroupRet"))
					{
						// Group lines are parsed by the same detail class as plain lines and share
						// the same list.
						PurchaseOrderDetailOldForm pod = new PurchaseOrderDetailOldForm(ID, childRow, localSession);
						detailLines.Add(pod);
					}
					else if (childRow.Name.Equals("LinkedTxn") && childRow.HasChildNodes)
					{
						string tID = "";
						string lType = "";
						foreach (XmlNode linkRow in childRow)
						{
							if (linkRow.Name.Equals("TxnID"))
							{
								tID = linkRow.InnerText;
							}
							else if (linkRow.Name.Equals("TxnType"))
							{
								lType = linkRow.InnerText;
							}
							else if (linkRow.Name.Equals("TxnDate"))
							{
								// ignore
							}
							else if (linkRow.Name.Equals("RefNumber"))
							{
								// ignore
							}
							else if (linkRow.Name.Equals("LinkType"))
							{
								// ignore
							}
							else if (linkRow.Name.Equals("Amount"))
							{
								// ignore
							}
							else
							{
								if (linkRow.Name.Equals("TxnLineDetail"))
								{
									// ignore
								}

							}
						}

						// Only the last TxnID and TxnType seen within the link are used; for
						// example, a link with TxnType "Bill" adds nothing.
						if (lType == "Invoice")
						{
							linkedOrderList.Add(tID);
						}
					}

					

				}
				catch (Exception e)
				{
					DALROTIXInfo.CurrentLogger.logError(e.Message);
				}
				// Set inside the loop, so it becomes true once any child has been visited, even if
				// every child failed to parse.
				this.Initialized = true;
			}

			// Rebuilds the array from detailLines, so comment lines that AddComment added to the
			// previous array are gone.
			lines = new PurchaseOrderDetailOldForm[this.detailLines.Count];
			detailLines.CopyTo(lines);
		}

		protected virtual void Clear()
		{
			base.Clear();

			// New orders default all three dates to the current local time, and AddOrUpdate sends
			// them.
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

			linkedOrderList = new System.Collections.ArrayList();

			// Gives detailLines a new empty list; lines is nulled so Lines() returns null until
			// the next TransferIn.
			ClearDetails();
			lines = null;
		}

		protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
		{
			// Queries at the 2.0 minimum returned by MinLevel.
			return Query(MinLevel(), inFilter);
		}

		public override bool PassMinLevel()
		{
			return CurrentSession.VersionTest(MinLevel());
		}
		#endregion

		#region Public Methods


		public static double MinLevel()
		{
			return 2.0;
		}

		/// <summary>
		/// Add requires version 2.0 and Mod 2.1. Header fields are appended in the order below,
		/// which becomes the element order of the request, and detail lines come after them. On
		/// success the returned order is loaded back with TransferIn, so ID and EditSequence
		/// reflect the stored copy.
		/// </summary>
		private bool AddOrUpdate(bool addIt, bool doDetails, out string message)
		{
			double apiMinVersion;
			System.Xml.XmlDocument xdocRequest;
			System.Xml.XmlElement xelmRequestNode;
			System.Xml.XmlDocument xdocResponse;
			System.Xml.XmlNodeList respList;
			string request, requestNode, response;

			if (addIt)
			{
				apiMinVersion = 2.0;
				request = "PurchaseOrderAddRq";
				requestNode = "PurchaseOrderAdd";
				response = "PurchaseOrderAddRs";
			}
			else
			{
				apiMinVersion = 2.1;
				request = "PurchaseOrderModRq";
				requestNode = "PurchaseOrderMod";
				response = "PurchaseOrderModRs";
			}

			try
			{

				xdocRequest = localSession.MakeRequest(request, requestNode, out xelmRequestNode);
				if (addIt)
				{
					// Blanks are disallowed only while building an add; the finally block sets
					// AllowBlanks back to true on every exit, including the early EditSequence
					// return.
					localSession.AllowBlanks = false;
					// " " is the constructor's default name, so an order with no number is sent
					// with an empty RefNumber.
					if (this.FullName == " ")
					{
						this.SetName("");
					}
				}
				else
				{
					localSession.AppendRequest(xdocRequest, xelmRequestNode, "TxnID", this.ID);

					// A modify needs the EditSequence last read by TransferIn; without it the
					// method returns false before any response is requested.
					if (EditSequence == null)
					{
						message = "Cannot update: EditSequence is blank for " + this.FullName;
						return false;
					}
					localSession.AppendRequest(xdocRequest, xelmRequestNode, "EditSequence", this.EditSequence);
				}

				Session.AppendRequest(xdocRequest, xelmRequestNode, "VendorRef", fldVendor);
				Session.AppendRequest(xdocRequest, xelmRequestNode, "ClassRef", fldClass);
				Session.AppendRequest(xdocRequest, xelmRequestNode, "ShipToEntityRef", fldShipToEntity);
				// TemplateRef is written only at supported version 3.0 or higher; at 2.1 the
				// template is silently left out.
				if (localSession.SupportedVersionNo >= 3.0)
				{
					Session.AppendRequest(xdocRequest, xelmRequestNode, "TemplateRef", fldTemplate);
				}
				Session.AppendRequest(xdocRequest, xelmRequestNode, "TxnDate", fldTxnDate);

				localSession.AppendRequest(xdocRequest, xelmRequestNode, "RefNumber", this.FullName);
				localSession.AppendRequest(xdocRequest, xelmRequestNode, "VendorAddress", fldVendorAddress);
				localSession.AppendRequest(xdocRequest, xelmRequestNode, "ShipAddress", fldShipAddress);
				Session.AppendRequest(xdocRequest, xelmRequestNode, "TermsRef", fldTerms);
				Session.AppendRequest(xdocRequest, xelmRequestNode, "DueDate", fldDueDate);
				Session.AppendRequest(xdocRequest, xelmRequestNode, "ExpectedDate", fldExpectedDate);
				Session.AppendRequest(xdocRequest, xelmRequestNode, "ShipMethodRef", fldShipMethod);
				localSession.AppendRequest(xdocRequest, xelmRequestNode, "FOB", fldFOB);
				if (!addIt)
				{
					// IsManuallyClosed is sent only on a modify, never on an add.
					Session.AppendRequest(xdocRequest, xelmRequestNode, "IsManuallyClosed", fldIsManuallyClosed);
				}
				localSession.AppendRequest(xdocRequest, xelmRequestNode, "Memo", fldMemo);
				localSession.AppendRequest(xdocRequest, xelmRequestNode, "VendorMsg", fldVendorMsg);
				Session.AppendRequest(xdocRequest, xelmRequestNode, "IsToBePrinted", fldIsToBePrinted);

				if (doDetails)
				{
					// Detail lines append into the same request element, after all header fields.
					this.AddOrUpdateDetails(addIt, xdocRequest, xelmRequestNode);
				}


				// On a false response, message holds the text set by Response and currentStatus is
				// not changed.
				if (!localSession.Response(xdocRequest, response, this.FullName, apiMinVersion,
							out xdocResponse, out respList, out message))
				{
					return false;
				}


			}
			catch (DALROTIXException ex)
			{
				string errorText = string.Format("Cannot add/update purchase order: {0}, {1}", this.FullName, ex.Message);
				// Keeps the inner status code and the source and result documents under code 3092;
				// any other exception becomes 3093.
				throw new DALROTIXException(this, 3092, errorText, ex.StatusCode, ex.SourceDocument, ex.ResultDocument, ex);
			}
			catch (Exception e)
			{
				string errorText = string.Format("Cannot add/update purchase order: {0}, {1}", this.FullName, e.Message);
				throw new DALROTIXException(this, 3093, errorText, e);
			}
			finally
			{
				localSession.AllowBlanks = true;
			}

			XmlNode xelmData;
			try
			{
				// In a PurchaseOrderAdd response, data is in a PurchaseOrderRet element.
				if (respList.Count > 0)
				{
					// Only a first element named PurchaseOrderRet reloads the object; otherwise
					// the fields keep the values that were sent.
					if (respList.Item(0).Name.Equals("PurchaseOrderRet"))
					{
						xelmData = respList.Item(0);
						// Convert into object.
						this.TransferIn(xelmData);
					}
				}
			}
			catch (Exception ex)
			{
				throw new DALROTIXException(this, 3094, "Cannot add/update purchase order " + this.FullName, ex);
			}

			message = this.FullName;

			if (addIt)
			{
				this.currentStatus = enUpdateStatus.Added;
			}
			else
			{
				this.currentStatus = enUpdateStatus.Changed;
			}

			return true;
		}

		/// <summary>
		/// Each line takes this order's AllowAddDataExt before appending itself to the shared
		/// request node; a null or empty list adds nothing.
		/// </summary>
		private void AddOrUpdateDetails(bool addIt, System.Xml.XmlDocument xdocRequest, System.Xml.XmlElement xelmDetailNode)
		{
			if (detailLines == null) { return; }
			if (detailLines.Count < 1) { return; }
			foreach (PurchaseOrderDetailOldForm pod in detailLines)
			{
				pod.AllowAddDataExt = this.AllowAddDataExt;
				pod.AddOrUpdate(addIt, xdocRequest, xelmDetailNode);
			}
		}

		public void AddOrderToDataSet(DALROTIXQuickPurchaseOrder dsOrder, int outerloop, params Filter[] qryFilter)
		{
			DALROTIXQuickPurchaseOrder.PurchaseDataRow poRow = OrderRow(dsOrder, outerloop);

			ParmletQValue[] valueMaps = this.GetCustomFieldMaps();
			if (valueMaps != null)
			{
				foreach (ParmletQValue valueMap in valueMaps)
				{
					try
					{
						// Only maps of type Order feed the header row, each into the column named
						// by OptionValue; a failing map is logged alone and the other maps still
						// copy.
						if (valueMap.OptionType == enQParmUserType.Order)
						{
							string g = this.getField(valueMap.mapClassification());
							poRow[valueMap.OptionValue] = g;
						}
					}
					catch (Exception e)
					{
						DALROTIXInfo.CurrentLogger.logError(e.Message);
					}
				}
			}

			dsOrder.PurchaseData.Rows.Add(poRow);

			// Add the lines to the orders dataset
			int i = 0;
			{
				// One try covers all lines, so an exception at line i is logged once and lines
				// after i are skipped; rows already added stay in the table.
				try
				{
					if (detailLines.Count > 0)
					{
						for (i = 0; i < detailLines.Count; i++)
						{
							PurchaseOrderDetailOldForm pod = (PurchaseOrderDetailOldForm)detailLines[i];
							pod.SetCustomFieldMaps(this.GetCustomFieldMaps());
							pod.OrderID = this.ID;
							DALROTIXQuickPurchaseOrder.DetailDataRow poDetailRow = pod.DetailRow(dsOrder, i);
							// A null DetailRow is skipped, which leaves a gap in the row indexes.
							if (poDetailRow != null)
							{
								dsOrder.DetailData.Rows.Add(poDetailRow);
							}
						}
					}
				}
				catch (Exception e)
				{
					DALROTIXInfo.CurrentLogger.logError(e.Message);
				}
			}
		}


		public override string ClassName()
		{
			return "PurchaseOrder";
		}

		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.Pro;
		}

		/// <summary>
		/// Appends a description-only line to the lines array. It requires lines to be non-null,
		/// that is, after TransferIn, and it leaves detailLines unchanged, so AddOrUpdate and
		/// AddOrderToDataSet do not include it.
		/// </summary>
		public void AddComment(string description)
		{
			PurchaseOrderDetailOldForm pod = new PurchaseOrderDetailOldForm(ID, localSession);
			pod.Description = description;

			// Append this description line
			int PL = lines.Length;
			PurchaseOrderDetailOldForm[] tempLines = new PurchaseOrderDetailOldForm[PL + 1];
			Array.Copy(lines, tempLines, PL);

			int lastIndex = tempLines.Length - 1;
			tempLines[lastIndex] = pod;
			lines = tempLines;
		}

		public PurchaseOrderDetailOldForm[] Lines()
		{
			return lines;
		}

		public void ClearDetails()
		{
			detailLines = new ArrayList();
		}

		public void AddDetail(PurchaseOrderDetailOldForm inDetail, enObjectType itemType)
		{
			// Stamps the line with this order's current ID and the given item type before it joins
			// detailLines.
			inDetail.OrderID = ID;
			inDetail.LineItemType = itemType;
			this.detailLines.Add(inDetail);
		}


		public bool Add(string orderNumber, out string message)
		{
			// A blank order number keeps the existing name, which on a fresh object is " " and is
			// sent blank.
			if (DALROTIXConvert.IsBlank(orderNumber) == false)
			{
				this.SetName(orderNumber);
			}
			return this.AddOrUpdate(true, true, out message);
		}

		/// <summary>
		/// update just the via header fields
		/// </summary>
		/// <param name="updateDetails"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool Update(bool updateDetails, out string message)
		{
			// With updateDetails false only header fields are sent; existing lines are left out of
			// the modify.
			return this.AddOrUpdate(false, updateDetails, out message);
		}


		public override bool updateField(DALROTIX.Quick.QuickFieldMap theField, string Value, out string message)
		{
			return base.updateFieldTransaction(theField, this.ObjectType(), this.ID, null, Value, out message);
		}
		#endregion

		#region Public Static Methods


		public bool Find(string inRefNumber)
		{
			Filter RefNumberFilter = new Filter(enFilterType.RefNumber, inRefNumber);
			// Wraps the reference number in a RefNumber filter for the filter-based Find.
			return this.Find(RefNumberFilter);
		}


		public DALROTIXQuickPurchaseOrder DataList(params Filter[] qryFilter)
		{
			DALROTIXQuickPurchaseOrder dsOrder = new DALROTIXQuickPurchaseOrder();

			int loop = 0;
			try
			{
				XmlNodeList orders = Query(qryFilter);
				if (orders != null)
				{
					foreach (XmlNode orderNode in orders)
					{
						// Incremented before the row is built, so three orders get indexes 1, 2
						// and 3; only header rows are added, and the object is left holding the
						// last order.
						loop++;
						TransferIn(orderNode);

						DALROTIXQuickPurchaseOrder.PurchaseDataRow poRow = OrderRow(dsOrder, loop);

						dsOrder.PurchaseData.Rows.Add(poRow);
					}
				}
			}
			catch (Exception e)
			{
				throw new DALROTIXException(this, 3091, "Cannot create a DataSet", e);
			}
			return dsOrder;
		}

		/// <summary>
		/// Copies the current state into a new row but does not add it to the table; the caller
		/// does that.
		/// </summary>
		protected virtual DALROTIXQuickPurchaseOrder.PurchaseDataRow OrderRow(DALROTIXQuickPurchaseOrder dsOrder, int loop)
		{
			DALROTIXQuickPurchaseOrder.PurchaseDataRow poRow = dsOrder.PurchaseData.NewPurchaseDataRow();

			try
			{
				poRow.Index = loop;
				poRow.RefNumber = this.FullName;
				poRow.OrderID = this.ID;
				poRow.EditSequence = this.EditSequence;
				poRow.TimeCreated = this.TimeCreated;
				poRow.TimeModified = this.TimeModified;
				poRow.TxnNumber = this.fldTxnNumber;
				poRow.Vendor = fldVendor.FullName;
				poRow.Class = fldClass.FullName;
				poRow.ShipToEntity = fldShipToEntity.FullName;
				poRow.Template = fldTemplate.FullName;
				poRow.TransDate = fldTxnDate;
				Address xAdr;
				// A null address is replaced by an empty Address so the same mapping code runs.
				if (fldVendorAddress == null)
				{
					xAdr = new Address();
				}
				else
				{
					xAdr = fldVendorAddress;
				}
				// Up to six Memo lines fill VendorAddress0 to 5; a four-line Memo fills 0 to 3,
				// and lines past the sixth are dropped.
				string[] lns = xAdr.Memo;
				if (lns.Length > 0)
				{
					poRow.VendorAddress0 = lns[0];
				}
				if (lns.Length > 1)
				{
					poRow.VendorAddress1 = lns[1];
				}
				if (lns.Length > 2)
				{
					poRow.VendorAddress2 = lns[2];
				}
				if (lns.Length > 3)
				{
					poRow.VendorAddress3 = lns[3];
				}
				if (lns.Length > 4)
				{
					poRow.VendorAddress4 = lns[4];
				}
				if (lns.Length > 5)
				{
					poRow.VendorAddress5 = lns[5];
				}
				poRow.VendorCity = xAdr.City;
				poRow.VendorState = xAdr.State;
				poRow.VendorPostalCode = xAdr.PostalCode;
				poRow.VendorCountry = xAdr.Country;
				poRow.VendorAddressBlock = xAdr.Block;

				if (fldShipAddress == null)
				{
					xAdr = new Address();
				}
				else
				{
					xAdr = fldShipAddress;
				}
				lns = xAdr.Memo;
				if (lns.Length > 0)
				{
					poRow.ShipAddress0 = lns[0];
				}
				if (lns.Length > 1)
				{
					poRow.ShipAddress1 = lns[1];
				}
				if (lns.Length > 2)
				{
					poRow.ShipAddress2 = lns[2];
				}
				if (lns.Length > 3)
				{
					poRow.ShipAddress3 = lns[3];
				}
				if (lns.Length > 4)
				{
					poRow.ShipAddress4 = lns[4];
				}
				if (lns.Length > 5)
				{
					poRow.ShipAddress5 = lns[5];
				}
				poRow.ShipCity = xAdr.City;
				poRow.ShipState = xAdr.State;
				poRow.ShipPostalCode = xAdr.PostalCode;
				poRow.ShipCountry = xAdr.Country;
				poRow.ShipAddressBlock = xAdr.Block;
				poRow.Terms = fldTerms.FullName;
				poRow.DueDate = fldDueDate;
				poRow.ExpectedDate = fldExpectedDate;
				poRow.ShipMethod = fldShipMethod.FullName;
				poRow.FOB = fldFOB;
				poRow.TotalAmount = fldTotalAmount;
				poRow.IsManuallyClosed = fldIsManuallyClosed;
				poRow.IsFullyReceived = fldIsFullyReceived;
				poRow.Memo = fldMemo;
				poRow.VendorMsg = fldVendorMsg;
				poRow.IsToBePrinted = fldIsToBePrinted;
			}
			catch (Exception e)
			{
				// A failure leaves the row partly filled; it is still returned and the caller adds
				// it.
				DALROTIXInfo.CurrentLogger.logError(e.Message);
			}

			return poRow;
		}


		public DALROTIXQuickPurchaseOrder DataRecord()
		{
			DALROTIXQuickPurchaseOrder dsOrder = new DALROTIXQuickPurchaseOrder();
			// Uses index 0 and the object's current state, including its detail rows.
			this.AddOrderToDataSet(dsOrder, 0);
			return dsOrder;
		}


		public static DALROTIXQuickPurchaseOrder DataList(Session inSession, params Filter[] qryFilter)
		{
			// One fresh instance is reused for every order, and TransferIn clears it each time.
			PurchaseOrderOldForm purchaseOrder = new PurchaseOrderOldForm(inSession);
			DALROTIXQuickPurchaseOrder dsOrder = new DALROTIXQuickPurchaseOrder();

			int loop = 0;
			try
			{
				XmlNodeList orders = purchaseOrder.Query(qryFilter);
				if (orders != null)
				{
					foreach (XmlNode orderNode in orders)
					{
						purchaseOrder.TransferIn(orderNode);

						// Unlike the instance DataList, indexes start at 0 and detail rows are
						// included; three orders get 0, 1 and 2.
						purchaseOrder.AddOrderToDataSet(dsOrder, loop, qryFilter);
						loop++;
					}
				}
			}
			catch (Exception e)
			{
				// Wrapped with code 3095, where the instance version uses 3091.
				throw new DALROTIXException(3095, "Cannot create a DataSet", e);
			}
			return dsOrder;
		}

		#endregion
	}
}
