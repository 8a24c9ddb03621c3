using System;
using System.Xml;
using System.Collections;
using DALROTIX;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for Estimate.
	/// </summary>
	public class Estimate : Order
	{
		// Public Attributes	
		protected bool fldIsActive;

		// Public properties	
		public bool IsActive { get {return this.fldIsActive;} set {this.fldIsActive = value;} }
		
		/// <summary>
		/// Constructor - create a new Estimate 
		/// </summary>
		/// <param name="inSession"></param>
		public Estimate(Session inSession) : base(inSession) 
		{
			Clear();
		}

		/// <summary>
		/// Constructor for an Estimate from a QBXML query response
		/// </summary>
		/// <param name="inData"></param>
		/// <param name="inSession"></param>
		private Estimate(XmlNode inData, Session inSession) : base(inSession) 
		{
			TransferIn(inData);
		}

		/// <summary>
		/// The QBXML query request tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryRequest() {return "EstimateQueryRq";}

		/// <summary>
		/// The QBXML query response tag for this object
		/// </summary>
		/// <returns></returns>
		protected override string QueryResponse() {return "EstimateQueryRs";}

		/// <summary>
		/// The QB ObjectType for this object
		/// </summary>
		/// <returns></returns>
		public override enObjectType ObjectType() {return enObjectType.figEstimate;}

		/// <summary>
		/// The QC ObjectType for this object
		/// </summary>
		/// <returns></returns>
		protected override enObjectClass ObjectClass() {return enObjectClass.Transaction;}

		/// <summary>
		/// Transfer values from a QBXML query response into this data item
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData)
		{
			// A null node still reaches the base, which gets to handle it; other wrong elements
			// are ignored.
			if (inData != null && !inData.Name.Equals("EstimateRet")) {return;} 
			base.TransferIn(inData);
		}

		/// <summary>
		/// Transfer the data that is outside the XML ItermRet
		/// </summary>
		/// <param name="xnodeRet"></param>
		protected override void TransferInRest(XmlNode xnodeRet)
		{
			try
			{
				if(xnodeRet.Name.Equals("IsActive"))
				{
					// Only the exact text "true" sets the flag; anything else, such as "1", clears
					// it.
					if(xnodeRet.InnerText == "true") {fldIsActive = true;}
					else {fldIsActive = false;}
				}
				if(xnodeRet.Name.Equals("EstimateLineGroupRet"))
				{
					// Lines are keyed by the current ID, so TxnID must come before the line
					// elements.
					EstimateDetail detailGroup = new EstimateDetail(ID, xnodeRet, localSession);
					this.detailLines.Add(detailGroup);
				}
				else if(xnodeRet.Name.Equals("EstimateLineRet"))
				{
					EstimateDetail detail = new EstimateDetail(ID, xnodeRet, localSession);
					this.detailLines.Add(detail);
				}
			}
			catch (Exception exc) 
				{DALROTIXInfo.CurrentLogger.logError(exc.Message);}
		}

		/// <summary>
		/// Clear the values in this Estimate data item
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
			fldIsActive = true;
		}

		/// <summary>
		/// Return a set of Estimates based on the supplied filter
		/// </summary>
		/// <param name="inFilter">Filter object defining what should 
		///  be included in the returned set.</param>
		/// <returns></returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Estimates are queried at version 2.0, but written with version 3.0 in AddOrUpdate.
			double version = QBVersion_2_0;
			return base.Query(version, inFilter);
		}

		/// <summary>
		/// Copy data from this object to the row in a DALROTIXQuick data set
		/// </summary>
		/// <param name="dsOrder">DALROTIXQuick Invoice dataset</param>
		/// <param name="loop"></param>
		/// <returns></returns>
		public override DALROTIXQuickInvoice.InvoiceDataRow OrderRow(DALROTIXQuickInvoice dsOrder, int loop)
		{
			DALROTIXQuickInvoice.InvoiceDataRow row = base.OrderRow(dsOrder, loop);
			// Specific estimate data
			row.IsActive = this.fldIsActive;
			return row;
		}
		
		/// <summary>
		/// Copy a sales tax line (just one this time) to a row in the Order data table
		/// </summary>
		/// <param name="masterID"></param>
		/// <param name="dsOrder"></param>
		/// <param name="loop"></param>
		public override void SalesTaxRow(string masterID, DALROTIXQuickInvoice dsOrder, int loop)
		{
			// An empty detail stands in for the single sales tax line.
			EstimateDetail detail1 = new EstimateDetail(masterID, localSession);
			base.SalesTaxRowBase(detail1, dsOrder, loop);
		}

		/// <summary>
		/// Return the object's class (e.g., Estimate)
		/// </summary>
		/// <returns></returns>
		public override string ClassName() {return "Estimate";}

		/// <summary>
		/// Do we require DesktopEditions?
		/// </summary>
		/// <returns></returns>
		public override enQBProduct QBProductRequired() {return enQBProduct.Any;}

		/// <summary>
		/// Return a set of estimates based on the supplied filter
		/// </summary>
		/// <param name="inFilter"></param>
		/// <returns></returns>
		public Estimate[] List(params Filter[] inFilter) 
		{
			try
			{
				Estimate[] estimateList;
				XmlNodeList nodes = this.Query(inFilter);
				if( nodes != null )
				{
					estimateList = new Estimate[nodes.Count];
					for(int x1 = 0; x1 < nodes.Count; x1++)
					{
						// A failing node leaves a null slot and is not logged.
						try // Don't let one bad node kill us
						{
							estimateList[x1] = new Estimate(nodes[x1], base.localSession);
						}
						catch {}
					}
					return estimateList;
				}
				return null;
			}
			catch (Exception exc)
			{
				DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
				throw new DALROTIXException(this, 3061, "Cannot create a list of estimates", exc);
			}
		}
		private void AddOrUpdateDetails(bool addIt,
			XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
		{
			if(DetailLines == null || DetailLines.Count < 1) {return;}
			foreach(EstimateDetail detail1 in DetailLines)
			{
				detail1.AllowAddDataExt = AllowAddDataExt;
				detail1.AddOrUpdate(addIt, xdocRequest, xelmInvoiceNode);
			}
			return;
		}
		/// <summary>
		/// Add a comment line at the end of the line items
		/// </summary>
		/// <param name="description"></param>
		public override void AddComment(string description)
		{
			// A comment is a description-only line added after the existing lines.
			EstimateDetail detail1 = new EstimateDetail(this.ID, localSession);
			detail1.Description = description;
			detail1.LineItemType = enObjectType.figEstimateLine;
			detailLines.Add(detail1);
		}
		public override void SortDetails()
		{
			int sortNumber = 0;
			int line1 = 0;
			int currentItem = 0;
			string key;
			if(this.DetailLines == null) 
			{
				DALROTIXInfo.CurrentLogger.logCritical("Estimate SortDetails has null DetailLines");
				return;
			}
			if(DetailLines.Count < 2) {return;}
			SortedList rows = new SortedList();
			foreach(EstimateDetail detail in this.DetailLines)
			{
				// Bumping the counter before and after a group gives it its own bucket and splits
				// lines before and after it. Sorting happens by name only within each bucket.
				if(detail.fldlineItemType == enObjectType.figEstimateLineGroup) {currentItem++;}
				// The key is item counter (6 chars), item name (40, left-aligned), then position
				// (6). The position makes keys unique, so duplicate names never collide in the
				// SortedList. Example: a plain line at position 3 before any group gets "     0" +
				// name + "     3".
				key = string.Format("{0,6:G}{1,-40}{2,6:G}", currentItem, detail.ItemRefName, sortNumber);
				rows.Add(key, detail);
				// The lines after a group start a new bucket.
				if(detail.fldlineItemType == enObjectType.figEstimateLineGroup) {currentItem++;}
				sortNumber++;
			}
			this.detailLines = new ArrayList();
			line1 = 0;
			EstimateDetail detail1;
			while(line1 < sortNumber)
			{
				detail1 = (EstimateDetail) rows.GetByIndex(line1);
				// The ID is reset to -1 on each line, so a later write sends them as new lines.
				detail1.SetID("-1");
				this.detailLines.Add(detail1);
				line1++;
			}
		}
		/// <summary>
		/// Add an estimate (and its detail lines) to QuickBooks
		/// </summary>
		/// <param name="orderNumber"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public override bool Add(string orderNumber, out string message)
		{
			if(orderNumber != null && orderNumber.Length > 0) {this.SetName(orderNumber);}
			return AddOrUpdate(true, true, out message);
		}
 
		/// <summary>
		/// Update an existing estimate (excluding the detail lines) in QuickBooks
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool Update(out string message)
		{
			// Defaults to leaving the detail lines untouched.
			return Update(false, out message);
		}

		/// <summary>
		/// Update an existing estimate in QuickBooks
		/// </summary>
		/// <param name="updateDetails">Indicates whether to update or ignore the detail lines</param>
		/// <param name="message"></param>
		/// <returns></returns>
		public override bool Update(bool updateDetails, out string message)
		{
			return AddOrUpdate(false, updateDetails, out message);
		}
	
		/// <summary>
		/// Add or Update an estimate
		/// </summary>
		/// <param name="addIt"></param>
		/// <param name="doDetails"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		private bool AddOrUpdate(bool addIt, bool doDetails, out string message)
		{
			XmlDocument doc;
			XmlElement elmRoot;
			XmlDocument xdocResponse;
			XmlNodeList xnodeList;
			double version = QBVersion_3_0;
			string requestTag;
			string typeTag;
			string responseTag;
			if(addIt)
			{
				requestTag = "EstimateAddRq";
				typeTag = "EstimateAdd";
				responseTag = "EstimateAddRs";
			}
			else
			{
				requestTag = "EstimateModRq";
				typeTag = "EstimateMod";
				responseTag = "EstimateModRs";
			}
			try
			{
				doc = localSession.MakeRequest(requestTag, typeTag, out elmRoot);
				if(addIt) 
				{
					// Blank fields are not sent on an add.
					localSession.AllowBlanks = false;
					// A single-space ref number is turned into an empty one.
					if(this.FullName == " ") {SetName("");}
				}
				else
				{
					localSession.AppendRequest(doc, elmRoot, "TxnID", ID);
					// A modify request needs EditSequence; a null one stops the update before it
					// is sent.
					if(this.fldEditSequence == null)
					{
						message = "Cannot update: EditSequence is blank for " + this.FullName;
						DALROTIXInfo.CurrentLogger.logInfo(message);
						return false;
					}
					localSession.AppendRequest(doc, elmRoot, "EditSequence", fldEditSequence);
				}
				localSession.AppendRequest(doc, elmRoot, "CustomerRef", this.fldCustomer);
				localSession.AppendRequest(doc, elmRoot, "ClassRef", fldClass);
				localSession.AppendRequest(doc, elmRoot, "TemplateRef", fldTemplate);
				localSession.AppendRequest(doc, elmRoot, "TxnDate", fldTxnDate);
				localSession.AppendRequest(doc, elmRoot, "RefNumber", FullName);
				localSession.AppendRequest(doc, elmRoot, "BillAddress", fldBillAddress);
				localSession.AppendRequest(doc, elmRoot, "IsActive", fldIsActive);
				localSession.AppendRequest(doc, elmRoot, "PONumber", fldPONumber);
				localSession.AppendRequest(doc, elmRoot, "TermsRef", fldTerms);
				localSession.AppendRequest(doc, elmRoot, "DueDate", fldDueDate);
				localSession.AppendRequest(doc, elmRoot, "SalesRepRef", fldSalesRep);
				localSession.AppendRequest(doc, elmRoot, "FOB", FOB);
				// The item sales tax ref is sent only for US company files.
				if(localSession.IsUSA)
				{
					localSession.AppendRequest(doc, elmRoot, "ItemSalesTaxRef", this.fldItemSalesTax);
				}
				localSession.AppendRequest(doc, elmRoot, "Memo", fldMemo);
				localSession.AppendRequest(doc, elmRoot, "CustomerMsgRef", fldCustomerMsg);
				// These fields are sent only when the session supports version 6.0 or later.
				if(localSession.SupportedVersionNo >= QBVersion_6_0)
				{
					localSession.AppendRequest(doc, elmRoot, "IsToBeEmailed", fldIsToBeEmailed);
				}
				localSession.AppendRequest(doc, elmRoot, "CustomerSalesTaxCodeRef", fldCustomerSalesTaxCode);
				if(localSession.SupportedVersionNo >= QBVersion_6_0)
				{
					localSession.AppendRequest(doc, elmRoot, "Other", fldOther);
				}
				// Detail lines must be appended after the header fields in the request.
				if(doDetails) {AddOrUpdateDetails(addIt, doc, elmRoot);}
				if(!localSession.Response(doc, responseTag, FullName, version, 
					out xdocResponse, out xnodeList, out message)) {return false;}
			}
			catch(Exception exc)
			{
				string extra = string.Format("Cannot update estimate: {0}, {1}", 
					this.FullName, exc.Message);
				DALROTIXInfo.CurrentLogger.logCritical(extra);
				throw new DALROTIXException(this, 3062, extra, exc);
			}
          
			try
			{
				// If writing back is on, the returned estimate is reloaded so ID and EditSequence
				// reflect the stored record.
				if(Order.UpdateAfterWrite && xnodeList.Count > 0 &&
				  xnodeList.Item(0).Name.Equals("EstimateRet"))
				{
					XmlNode item1 = xnodeList.Item(0);
					if(xnodeList.Count > 1)
					{
						string extra = "More than 1 child node";
						DALROTIXInfo.CurrentLogger.logInfo(extra);
					}
					TransferIn(item1);
				}
			}
			catch(Exception exc)
			{
				DALROTIXInfo.CurrentLogger.logCritical(exc.Message);
				throw new DALROTIXException(this, 3060, "Cannot update Estimate " + this.FullName, exc);
			}
			// On success the message holds the estimate's ref number.
			message = this.FullName;
			if(addIt) {this.currentStatus = enUpdateStatus.Added;}
			else {this.currentStatus = enUpdateStatus.Updated;}
			return true;
		}
		/// <summary>
		/// Include an ItemLine row for detail item data
		/// </summary>
		/// <param name="dsOrder"></param>
		/// <param name="outerloop"></param>
		/// <param name="qryFilter"></param>
		public override void AddOrderToDataSet(
			DALROTIXQuickInvoice dsOrder, int outerloop, params Filter[] qryFilter)
		{
			bool doAdd = true;
			if(qryFilter.Length > 0) 
			{
				foreach(Filter flt1 in qryFilter)
				{
					// An IsActive filter keeps inactive estimates out of the data set.
					if(flt1.FilterType == enFilterType.IsActive && !this.IsActive)
					{
						doAdd = false;
						break;
					}
				}
			}
			if(doAdd) {base.AddOrderToDataSet(dsOrder, outerloop, qryFilter);}
		}
	}
}
