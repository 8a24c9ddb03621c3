/*
 * Represents one estimate line or line group: it is loaded from EstimateLineRet or
 * EstimateLineGroupRet XML nodes and written back as add or modify request elements. Markup is
 * held either as an absolute rate or as a percent, and a flag records which form is active.
 * TransferIn passes the node to the base class, and TransferInRest picks up the markup values and
 * nested EstimateLineRet nodes, turning each nested node into a child EstimateDetail in the group
 * line list. AddOrUpdate appends either a group element or a plain line element under a parent
 * element the caller supplies, and for group modifications it recurses into the child lines.
 */
using System;
using System.Collections;
using System.Xml;
using DALROTIX;
using DALROTIXForm;
using DALROTIXMisc;

namespace DALROTIX.Quick		
{
	public class EstimateDetail : OrderDetail
	{
		#region Fields
		
		/// <summary>
		/// Absolute markup amount; AddOrUpdate sends it only while fldIsMarkupRatePercent is false.
		/// </summary>
		private double		fldMarkupRate;
		private double		fldMarkupRatePercent;
		/// <summary>
		/// Selects which markup field AddOrUpdate writes. A zero value in the selected field means
		/// no markup element is sent at all.
		/// </summary>
		private bool		fldIsMarkupRatePercent;
		#endregion
		#region Properties
		public double MarkupRate
		{
			get
			{
				return fldMarkupRate;
			}
			// Setting an absolute rate zeroes the percent and clears the flag, so the two forms
			// are never both active.
			set
			{
				fldMarkupRate = value;
				fldMarkupRatePercent = 0;
				fldIsMarkupRatePercent = false;
			}
		}
		public double MarkupRatePercent
		{
			get
			{
				return fldMarkupRatePercent;
			}
			// Mirror of MarkupRate: setting a percent zeroes the absolute rate and sets the flag.
			set
			{
				fldMarkupRatePercent = value;
				fldMarkupRate = 0;
				fldIsMarkupRatePercent = true;
			}
		}
		public bool IsMarkupRatePercent
		{
			get
			{
				return fldIsMarkupRatePercent;
			}
		}
		#endregion
		
		#region Constructors
		public EstimateDetail(Session inSession) : base(inSession)
		{
			Clear();
		}
        /// <summary>
        /// This constructor does not call Clear, so the markup fields keep whatever state the base
        /// constructor leaves.
        /// </summary>
        public EstimateDetail(DALROTIXQuickInvoice.DetailDataRow workRow, 
            enOrderRate ratetype, Session inSession)
            :
            base(workRow, ratetype, inSession)
        {
        }
        internal EstimateDetail(string masterInvoiceID, Session inSession) : base(inSession) 
		{
			Clear();
			fldOrderID = masterInvoiceID;
		}

		/// <summary>
		/// Used for the nested lines found in TransferInRest. A node with any other name leaves
		/// only the order ID set.
		/// </summary>
		internal EstimateDetail(string masterEstimateID, XmlNode inData, Session inSession) : base(inSession) 
		{
			fldOrderID = masterEstimateID;
			if (inData != null)
			{
				if (inData.Name.Equals("EstimateLineRet"))
				{
					TransferIn(inData, masterEstimateID);
				}
				if(inData.Name.Equals("EstimateLineGroupRet"))
				{
					TransferIn(inData, masterEstimateID);
				}
			}
		}
		#endregion

		#region Methods
		public override string ClassName()
		{
			return "EstimateDetail";
		}

		public override enQBProduct QBProductRequired()
		{
			return enQBProduct.qbAll;
		}
	
		/// <summary>
		/// After Clear the percent flag is true and both values are zero, so AddOrUpdate writes no
		/// markup element for a fresh line.
		/// </summary>
		protected override void Clear()
		{
			fldIsMarkupRatePercent = true;
			fldMarkupRatePercent = 0;
			fldMarkupRate = 0;
			base.Clear();
		}

		protected override string QueryRequest()
		{
			return "Rq";
		}

		protected override string QueryResponse()
		{
			return "Rs";
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			return null;
		}

		public override enObjectType ObjectType()
		{
			return enObjectType.qbEstimateDetail;
		}
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.qbOrderClass;
		}
		protected override void TransferIn(System.Xml.XmlNode inData)
		{
		}

		protected override void TransferIn(System.Xml.XmlNode inData, string parentOrderID)
		{
			// The child list is reset before every load, so reloading the same object does not
			// pile up duplicate children.
			GroupLines = new ArrayList();
			if (inData != null)
			{
				if (inData.Name.Equals("EstimateLineRet") || inData.Name.Equals("EstimateLineGroupRet"))
				{
					base.TransferIn(inData, parentOrderID);
					// The group flag is set after the base load. AddOrUpdate later uses it to
					// choose the group element names.
					if(inData.Name.Equals("EstimateLineGroupRet"))
					{
						fldIsGroup = true;
					}
				}
			}			
		}

		protected override void TransferInRest(System.Xml.XmlNode xnodeRet)
		{
			// An exception here, for example from number parsing, is logged and swallowed. Only
			// the current node is skipped and loading goes on.
			try
			{
				if (xnodeRet.Name.Equals("MarkupRate"))
				{
					fldMarkupRate = xmlToDouble(xnodeRet.InnerText);
					fldIsMarkupRatePercent = false;
				}
				else
				{
					if (xnodeRet.Name.Equals("MarkupRatePercent"))
					{
						fldMarkupRatePercent = xmlToDouble(xnodeRet.InnerText);
						fldIsMarkupRatePercent = true;
					}
					else
					{
						if(xnodeRet.Name.Equals("EstimateLineRet"))
						{
							// A nested line becomes its own EstimateDetail that shares the
							// parent's order ID.
							EstimateDetail anEstimateDetail = new EstimateDetail(fldOrderID, xnodeRet, localSession);
							groupLines.Add(anEstimateDetail);
						}
					}
				}
			}
			catch (Exception e)
			{
				((BaseLogger)DALROTIXInfo.CurrentLogger).logError(e.Message);
			}
		}

		/// <summary>
		/// addIt chooses between the Add and Mod element names. Group lines use the LineGroup names
		/// and plain lines use the Line names.
		/// </summary>
		public void AddOrUpdate(bool addIt, System.Xml.XmlDocument xdocRequest, 
			System.Xml.XmlElement xelmInvoiceNode)
		{

			string detailOldWay = "";
			string detailNewWay = "";
			XmlElement ownerElement;
			XmlElement detailXmlElement;
			
			if(addIt)
			{
				detailOldWay = "EstimateLineGroupAdd";
				detailNewWay = "EstimateLineAdd";
			}
			else
			{
				detailOldWay = "EstimateLineGroupMod";
				detailNewWay = "EstimateLineMod";
			}

			if (fldIsGroup)
			{
				detailXmlElement = xdocRequest.CreateElement(detailOldWay);
				xelmInvoiceNode.AppendChild(detailXmlElement);
				
				if(! addIt)
				{
					// A modify element always carries a TxnLineID. An empty ID is replaced by "-1"
					// on the object before it is written.
					if (ID == "")
					{
						SetID("-1");
					}
					localSession.AppendRequest(xdocRequest,detailXmlElement, "TxnLineID", ID);
				}
				
				localSession.AppendRequest(xdocRequest,detailXmlElement, "ItemGroupRef", fldItemRef);
				// A quantity of 0 is changed to 1 on the object itself, so the new value remains
				// after this call returns.
				if (Quantity == 0)
					Quantity = 1;

				localSession.AppendRequest(xdocRequest,detailXmlElement, "Quantity", Quantity);

				if (AllowAddDataExt  )
				{
					// Data extensions are sent only on add, and entries with a blank value are
					// skipped.
					if(addIt && dataExtensions != null && dataExtensions.Count > 0)
					{
						foreach (DataExtTransaction aDataExt in dataExtensions)
						{
							if (!DALROTIXConvert.IsBlank(aDataExt.ExtFieldValue))
							{
								ownerElement = xdocRequest.CreateElement("DataExt");
								detailXmlElement.AppendChild(ownerElement);
							
								localSession.AppendRequest(xdocRequest, ownerElement, "OwnerID", aDataExt.ID);
								localSession.AppendRequest(xdocRequest, ownerElement, "DataExtName", 
									aDataExt.FullName);
								localSession.AppendRequest(xdocRequest, ownerElement, "DataExtValue", 
									aDataExt.ExtFieldValue);

							}
						}// end foreach DataExt
					}//end has dataext.if
				}//end if ok to add dataext

				//now, add any child lines
				if (!addIt)
				{//only applies to mods
					// Child lines are written as nested elements inside the group element, and
					// only for modifications. On add, the group element carries just its item
					// reference, quantity and data extensions.
					if (GroupLines != null)
					{
						if(GroupLines.Count > 0)
						{
							foreach(EstimateDetail anEstimateDetail in GroupLines)
							{
								anEstimateDetail.AddOrUpdate(addIt, xdocRequest, detailXmlElement);
							}
						}
					}
				}//end of process child lines
			}
			else
			{
				detailXmlElement = xdocRequest.CreateElement(detailNewWay);
				xelmInvoiceNode.AppendChild(detailXmlElement);
				
				if(! addIt)
				{
					if (ID == "")
					{
						SetID("-1");
					}
					localSession.AppendRequest(xdocRequest,detailXmlElement, "TxnLineID", ID);
				}
			

				// A subtotal comment line sends only its description, plus TxnLineID on modify and
				// any data extensions.
				if (LineItemType != enObjectType.qbSubTotalComment) 
					localSession.AppendRequest(xdocRequest, detailXmlElement, "ItemRef", fldItemRef);
			
				localSession.AppendRequest(xdocRequest, detailXmlElement, "Desc", Description);
			
				if (LineItemType != enObjectType.qbSubTotalComment) 
				{
					if (Item.QtyUpdate(fldlineItemType))
					{
						localSession.AppendRequest(xdocRequest, detailXmlElement, "Quantity", CCRQConvert.Quantity(Quantity));
					}

					// UnitOfMeasure is sent only when SupportedVersionNo is 7 or higher. On
					// modify, the set goes out as OverrideUOMSetRef.
					if (localSession.SupportedVersionNo >= 7)
					{
						if (!DALROTIXConvert.IsBlank(fldUnitOfMeasure))
						{
							localSession.AppendRequest(xdocRequest, detailXmlElement, "UnitOfMeasure", UnitOfMeasure);
							if (!addIt  && fldUOMSet != null)
							{
								//the request does not allow UOMSetRef, only OverrideUOMSetRef
								localSession.AppendRequest(xdocRequest,
									detailXmlElement,
									"OverrideUOMSetRef", fldUOMSet);
							}
						}
					}

					if (LineItemType != enObjectType.qbSubTotalLine) 
					{
						// An aggregate item has its rate type forced to nothing on the object. The
						// check below then sends Amount instead of a rate.
						if (LineItemType == enObjectType.qbAggregateItem) 
						{
							fldRateType = enOrderRate.nothing;
						}
						// At most one of RatePercent or Rate is written, depending on RateType. If
						// RateType is nothing, neither is written.
						if (this.RateType == enOrderRate.fldPercentRate )
						{
							localSession.AppendRequest(xdocRequest, detailXmlElement, "RatePercent", CCRQConvert.Percent(RatePercent));
						}
						else if (this.RateType == enOrderRate.fldCurrencyRate )
						{
							localSession.AppendRequest(xdocRequest, detailXmlElement, "Rate", CCRQConvert.Price(Rate));
						}
					}
			
					if (fldClass != null) 
					{
						localSession.AppendRequest(xdocRequest, detailXmlElement, "ClassRef", fldClass);
					}
			
					// Amount is sent only when no rate form applies. For example, a regular item
					// whose RateType is nothing sends Amount; a percent-rate line sends
					// RatePercent and no Amount.
					if (LineItemType != enObjectType.qbSubTotalLine && this.RateType  == enOrderRate.nothing)
						localSession.AppendRequest(xdocRequest, detailXmlElement, "Amount", CCRQConvert.Amount(Amount));

					if (fldSalesTaxCode != null) 
					{
						localSession.AppendRequest(xdocRequest, detailXmlElement, "SalesTaxCodeRef", fldSalesTaxCode);
					}

					
					// The flag means at most one markup element is written. For example, after
					// MarkupRatePercent = 15 the flag is true and MarkupRate is 0, so only
					// MarkupRatePercent goes out.
					if (fldMarkupRate != 0 && !fldIsMarkupRatePercent)
					{
						localSession.AppendRequest(xdocRequest, detailXmlElement, "MarkupRate", CCRQConvert.Price(fldMarkupRate));
					}

				
					if (fldMarkupRatePercent != 0 && fldIsMarkupRatePercent)
					{
						localSession.AppendRequest(xdocRequest, detailXmlElement, "MarkupRatePercent", CCRQConvert.Percent(fldMarkupRatePercent));
					}

					// Other1 and Other2 are sent only when SupportedVersionNo is 6 or higher.
					if (localSession.SupportedVersionNo >= 6)
					{
						localSession.AppendRequest(xdocRequest, detailXmlElement, "Other1", fldOther1);
						localSession.AppendRequest(xdocRequest, detailXmlElement, "Other2", fldOther2);
					}
				}//end not a subtotal comment

				// Same data extension rules as in the group branch: sent only on add, and blank
				// values are skipped.
				if (AllowAddDataExt  )
				{
					if(addIt && dataExtensions != null && dataExtensions.Count > 0)
					{
						foreach (DataExtTransaction aDataExt in dataExtensions)
						{
							if (!DALROTIXConvert.IsBlank(aDataExt.ExtFieldValue))
							{
								ownerElement = xdocRequest.CreateElement("DataExt");
								detailXmlElement.AppendChild(ownerElement);
							
								localSession.AppendRequest(xdocRequest, ownerElement, "OwnerID", aDataExt.ID);
								localSession.AppendRequest(xdocRequest, ownerElement, "DataExtName", 
									aDataExt.FullName);
								localSession.AppendRequest(xdocRequest, ownerElement, "DataExtValue", 
									aDataExt.ExtFieldValue);

							}
						}// end foreach DataExt
					}//end has dataext.if
				}//end if ok to add dataext

			}//end if not a group

		}//end AddOrUpdate



		/// <summary>
		/// Delegates to the shared transaction updater, which identifies the line by its order ID
		/// and its own ID under the estimate-line object type.
		/// </summary>
		override public bool updateField(QuickFieldMap theField, string Value, out string message)
		{
			return updateFieldTransaction(theField,
				enObjectType.qbEstimateLine, OrderID, this.ID, 				
				Value, out message);
		}

		#endregion Methods


	}
}
