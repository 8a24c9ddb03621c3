/*--------------------------------------------------------------------------
 *  InvoiceDetail.cs 
 *  This class describes the invoice line item
 *  Sales Order Line item items will be defined in another module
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
	/// Summary description for InvoiceDetail.
	/// </summary>
	public class InvoiceDetail : OrderDetail
	{
		public override string ClassName() { return "InvoiceDetail"; }
		
		// Constructors
		/// <summary>
		/// Build an instance of invoice detail line item
		/// </summary>
		public InvoiceDetail(Session inSession) : base(inSession)
		{
			Clear();
		}

		/// <summary>
		/// Loads entirely through the base constructor from the data row; unlike the other
		/// constructors, this one does not call Clear here.
		/// </summary>
		public InvoiceDetail(DALROTIXQuickInvoice.DetailDataRow workRow, enOrderRate ratetype, Session inSession) :
			base(workRow, ratetype, inSession){}

		// Build an instance using a master invoice ID
		public InvoiceDetail(string masterInvoiceID, Session inSession) : base(inSession)
		{
			Clear();
			fldOrderID = masterInvoiceID;
		}

		/**
		 *  Return the QBProduct requirements for this object
		 */
		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.nNotSet;
		}


		// Constructor with XML data
		// Build an instance using a master invoice ID
		internal InvoiceDetail(string masterInvoiceID, XmlNode inData, Session inSession) : base(inSession)
		{
			// The master ID is set before the node name is checked, so a rejected node still
			// yields a line tied to its invoice.
			fldOrderID = masterInvoiceID;
			if (inData == null) return;
			// Only InvoiceLineRet and InvoiceLineGroupRet nodes are parsed; any other node leaves
			// the line at its defaults.
			if (!inData.Name.Equals("InvoiceLineRet") && !inData.Name.Equals("InvoiceLineGroupRet"))
				return;
			else
				TransferIn(inData, masterInvoiceID);
		}

		/// <summary>
		/// Clear the arrays we are storing
		/// </summary>
		protected override void Clear()
		{
			base.Clear();
        }

		protected override string QueryRequest()  { return "Rq"; }
		
		protected override string QueryResponse() { return "Rs"; }

		public override enObjectType ObjectType() { return enObjectType.InvoiceLineRet; }

		protected override enObjectClass ObjectClass() { return enObjectClass.Transaction; }

		/// <summary>
		/// Line items are never queried on their own; they load through the TransferIn overload
		/// that takes the master invoice ID.
		/// </summary>
		protected override XmlNodeList Query(params Filter[] inFilter) { return null; }

		/// <summary>
		/// This method moves the data from the XML fields into usable
		/// variables within the class. We do check for information here 
		/// (nodes that might indicate an error).
		/// </summary>
		/// <param name="inData"></param>
		protected override void TransferIn(XmlNode inData) { }

		/// <summary>
		/// This method moves the data from the XML fields into usable
		/// variables within the class. We do check for information here 
		/// (nodes that might indicate an error).  Since this is 
		/// a child record, we pass the ID of the master record also
		/// </summary>
		/// <param name="inData"></param>
		/// <param name="masterInvoiceID"></param>
		protected override void TransferIn(XmlNode inData, string masterInvoiceID)
		{
			// The sub-line list is reset before the name checks, so reloading never accumulates
			// old sub-lines, even when the node is rejected.
			groupLines = new ArrayList();

			if (inData == null) return;
			if (!inData.Name.Equals("InvoiceLineRet") && !inData.Name.Equals("InvoiceLineGroupRet"))
				return;

			base.TransferIn(inData, masterInvoiceID);
			// Assigned after base.TransferIn, so the passed master ID is the value that remains.
			fldOrderID = masterInvoiceID;
			if (inData.Name.Equals("InvoiceLineGroupRet"))
				fldIsGroup = true;
			return;
		}

		/// <summary>
		/// Inside a group, each InvoiceLineRet child becomes a sub-line carrying the same order ID.
		/// Other nodes are ignored here, and a sub-line that fails to build is logged and dropped.
		/// </summary>
		protected override void TransferInRest(XmlNode xnodeRet)
		{
			try
			{
				if (xnodeRet.Name.Equals("InvoiceLineRet"))
				{
					InvoiceDetail subLine = new InvoiceDetail(this.fldOrderID, xnodeRet, this.localSession);
					this.GroupLines.Add(subLine);
				}
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logError(ex.Message);
			}
		}

		/// <summary>
		/// This is the primary update method for invoice line item type objects
		/// processing Add or Mod requests.
		/// </summary>
		/// <param name="addIt">Boolean true if we are adding the record.</param>
		/// <param name="xdocRequest">The XML request document</param>
		/// <param name="xelmInvoiceNode">The XML Element to insert the request into</param>
		internal void AddOrUpdate(bool addIt, XmlDocument xdocRequest, XmlElement xelmInvoiceNode)
		{
			string groupDataName;
			string lineDataName;
			// The add/mod flag selects only the element names; the fields written below differ by
			// flag too.
			if (addIt)
			{
				groupDataName = "InvoiceLineGroupAdd";
				lineDataName = "InvoiceLineAdd";
			}
			else
			{
				groupDataName = "InvoiceLineGroupMod";
				lineDataName = "InvoiceLineMod";
			}

			// Handle Line group differently
			if (fldIsGroup)
			{
				XmlElement xelmGroupData = xdocRequest.CreateElement(groupDataName);
				xelmInvoiceNode.AppendChild(xelmGroupData);

				// If we are updating, we need a line ID
				if (addIt == false)
				{
					// An empty ID is replaced through SetID, so the "-1" stays on the object after
					// the request is built.
					if (this.ID == "")
						this.SetID("-1");
					localSession.AppendRequest(xdocRequest, xelmGroupData, "TxnLineID", this.ID);
				}

				// Add only the line item reference and quantity
				localSession.AppendRequest(xdocRequest, xelmGroupData, "ItemGroupRef", fldItemRef);
				// A zero group quantity is sent as 1, and the object's Quantity is changed to 1 as
				// well.
				if (Quantity == 0d)
					Quantity = 1d;
				localSession.AppendRequest(xdocRequest, xelmGroupData, "Quantity", Quantity);


				if (AllowAddDataExt == true)
				{
					// Data extensions are written only on add, and only for entries with a
					// non-blank value.
					if (addIt && dataExtensions != null && dataExtensions.Count > 0)
					{
						// Add data extensions
						foreach (DataExtTransaction oDataExt in dataExtensions)
						{
							if (!DALROTIXConvert.IsBlank(oDataExt.ExtFieldValue))
							{
								XmlElement xelmDataExt = xdocRequest.CreateElement("DataExt");
								xelmGroupData.AppendChild(xelmDataExt);
								localSession.AppendRequest(xdocRequest, xelmDataExt, "OwnerID", oDataExt.ID);
								localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtName", oDataExt.FullName);
								localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtValue", oDataExt.ExtFieldValue);
							}
						}
					}
				}

				// Update the lines within the group.....
				if (addIt == false && GroupLines != null && GroupLines.Count > 0)
					foreach (InvoiceDetail subLine in GroupLines)
					{
						subLine.AddOrUpdate(addIt, xdocRequest, xelmGroupData);
					}
			}
			else
			{
				// Not a group line
				XmlElement xelmLineData = xdocRequest.CreateElement(lineDataName);
				xelmInvoiceNode.AppendChild(xelmLineData);

				// If we are updating, we need a line ID
				if (addIt == false)
				{
					if (this.ID == "")
						this.SetID("-1");
					localSession.AppendRequest(xdocRequest, xelmLineData, "TxnLineID", this.ID);
				}

				// Subtotal lines carry no item reference; they send only Desc, plus TxnLineID on
				// mod.
				if (this.LineItemType != enObjectType.Subtotal)
					localSession.AppendRequest(xdocRequest, xelmLineData, "ItemRef", fldItemRef);
				localSession.AppendRequest(xdocRequest, xelmLineData, "Desc", this.Description);

				// Others apply only to non-subtotal lines
				if (this.LineItemType != enObjectType.Subtotal)
				{
					// Include quantity if the item requires it
					if (Item.QtyUpdate(fldlineItemType)) 
						localSession.AppendRequest(xdocRequest, xelmLineData, "Quantity", CCRQConvert.Quantity(this.Quantity));

					// UnitOfMeasure is sent only when the session supports version 7.0 or later
					// and the value is non-blank; the UOM set override is sent only on mod.
					if (localSession.SupportedVersionNo >= 7.0d && !DALROTIXConvert.IsBlank(fldUnitOfMeasure))
					{
						this.localSession.AppendRequest(xdocRequest, xelmLineData, "UnitOfMeasure", this.UnitOfMeasure);
						if (addIt == false && this.fldUOMSet != null)
							localSession.AppendRequest(xdocRequest, xelmLineData, "OverrideUOMSetRef", fldUOMSet);
					}

					// Include rate...
					if (this.LineItemType != enObjectType.IncludedTax)
					{
						// From the QB SDK for the rate
						// Sets the sales rep's commission percent as an integer (for example, 15%
						// commission is represented as 15).
						if (LineItemType == enObjectType.Discount)
							fldRateType = enOrderRate.HardValue;

						// Discount lines were just forced to HardValue, which changes the object.
						// HardValue sends neither Rate nor RatePercent and sends Amount below
						// instead.
						if (this.RateType == enOrderRate.RatePercent)
							localSession.AppendRequest(xdocRequest, xelmLineData, "RatePercent", CCRQConvert.Percent(this.RatePercent));
						else if (this.RateType == enOrderRate.Rate)
							localSession.AppendRequest(xdocRequest, xelmLineData, "Rate", CCRQConvert.Price(this.Rate));
					}

					if (this.fldClass != null)
						localSession.AppendRequest(xdocRequest, xelmLineData, "ClassRef", this.fldClass);

					// Amount is sent only for hard-value lines that are not IncludedTax, so at
					// most one of Rate, RatePercent or Amount is sent.
					if (this.LineItemType != enObjectType.IncludedTax && this.RateType == enOrderRate.HardValue)
						localSession.AppendRequest(xdocRequest, xelmLineData, "Amount", CCRQConvert.Amount(this.Amount));
					localSession.AppendRequest(xdocRequest, xelmLineData, "ServiceDate", this.ServiceDate);

					if (this.fldSalesTaxCode != null)
						localSession.AppendRequest(xdocRequest, xelmLineData, "SalesTaxCodeRef", this.fldSalesTaxCode);

                    // Other1 and Other2 are sent only when the session supports version 6.0 or
                    // later.
                    if (localSession.SupportedVersionNo >= 6.0d)
                    {
                        localSession.AppendRequest(xdocRequest, xelmLineData, "Other1", this.fldOther1);
                        localSession.AppendRequest(xdocRequest, xelmLineData, "Other2", this.fldOther2);
                    }
				}

				if (AllowAddDataExt == true)
				{
					if (addIt && dataExtensions != null && dataExtensions.Count > 0)
					{
						// Add data extensions
						foreach (DataExtTransaction oDataExt in dataExtensions)
						{
							if (!DALROTIXConvert.IsBlank(oDataExt.ExtFieldValue))
							{
								XmlElement xelmDataExt = xdocRequest.CreateElement("DataExt");
								xelmLineData.AppendChild(xelmDataExt);
								localSession.AppendRequest(xdocRequest, xelmDataExt, "OwnerID", oDataExt.ID);
								localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtName", oDataExt.FullName);
								localSession.AppendRequest(xdocRequest, xelmDataExt, "DataExtValue", oDataExt.ExtFieldValue);
							}
						}
					}
				}
			}			
		}

        public override bool updateField(QuickFieldMap theField, string Value, out string message)
        {
            // Field updates go through the parent transaction, using the invoice object type, the
            // master order ID and this line's ID.
            return updateFieldTransaction(theField, enObjectType.InvoiceRet, OrderID, ID, Value, out message);
        }


	}
}
