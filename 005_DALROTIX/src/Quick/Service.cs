/*
 * Holds a service item and builds its add and modify requests from the base Item's price,
 * description and account fields. Query uses a minimum version of 2.0, or 3.0 when IsCanada is
 * set. List and SortList turn the returned nodes into Service objects with the private XML
 * constructor. AddOrUpdate passes the request names to ItemAddUpdate, which calls
 * ItemAddUpdateRest; that method writes either a sales-and-purchase block or a single
 * sales-or-purchase block depending on ItemUsedOrPurchased.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
/************************************************************
 * Class to hold details of a Service Item
 * 
 * Functionality to enable Add, Edit and List
 * 
 ************************************************************/
{
	public class Service : Item
	{
		public Service(Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.IService;
        }

		private Service(XmlNode inData, Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.IService;

            this.TransferIn(inData);
        }
        
		public Service(Item inItem) : base(inItem.CurrentSession) {
            this.TransferIn(inItem.Data);
        }

        public override string ClassName()
        {
            return "Service";
        }

        protected override String QueryRequest()
        {
			return "ItemServiceQueryRq";
        }
        
		protected override string QueryResponse()
        {
			return "ItemServiceQueryRs";
        } 
		
		public override enObjectType ObjectType()
        {
            return itemType;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.cItem;
        }
        
		protected override void Clear() {
            base.Clear();
        }
		
        protected override Item GetItem(XmlNode inData, Session localSession)
        {
            Service inItem = new Service(inData, localSession);
            return inItem;
        }

		/// <summary>
		/// The same numeric argument, 2, is passed for both add and modify here; only the request
		/// and response element names differ.
		/// </summary>
		protected override Boolean AddOrUpdate(Boolean addIt, out String message)
        {
		    if (addIt)
				return this.ItemAddUpdate(addIt, 2, "ItemServiceAddRq", "ItemServiceAdd", "ItemServiceAddRs", "ItemServiceRet", out message);
			else
                return this.ItemAddUpdate(addIt, 2, "ItemServiceModRq", "ItemServiceMod", "ItemServiceModRs", "ItemServiceRet", out message);
        }
        
		protected override void ItemAddUpdateRest(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            XmlElement xelmDetail;

            localSession.AppendRequest(xdocRequest, xelmRequest, "ParentRef", this.fldParent);

            // The unit of measure set is written only when the session's SupportedVersionNo is at
            // least 7, on both add and modify.
            if (localSession.SupportedVersionNo >= 7)
                localSession.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", this.fldUnitOfMeasureRef);

            localSession.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", this.fldSalesTaxCode);

            // When ItemUsedOrPurchased is true, the service has separate sales and purchase sides:
            // description, price and income account for sales, and description, cost, expense
            // account and preferred vendor for purchasing.
            if (ItemUsedOrPurchased)
            {
                xelmDetail = xdocRequest.CreateElement("SalesAndPurchaseMod");
                xelmRequest.AppendChild(xelmDetail);

                localSession.AppendRequest(xdocRequest, xelmDetail, "SalesDesc", this.fldDescription);
                localSession.AppendRequest(xdocRequest, xelmDetail, "SalesPrice", CCRQConvert.Price(this.fldSalesPrice));

                // Account references go in on every add. On a modify they go in only when
                // SupportedVersionNo is at least 7.
                if (addIt || localSession.SupportedVersionNo >= 7)
                    localSession.AppendRequest(xdocRequest, xelmDetail, "IncomeAccountRef", this.fldIncomeAccount);

                localSession.AppendRequest(xdocRequest, xelmDetail, "PurchaseDesc", this.fldPurchaseDescription);
                localSession.AppendRequest(xdocRequest, xelmDetail, "PurchaseCost", CCRQConvert.Price(this.fldPurchaseCost));

                if (addIt || localSession.SupportedVersionNo >= 7)
                    localSession.AppendRequest(xdocRequest, xelmDetail, "ExpenseAccountRef", this.fldExpenseAccount);

                localSession.AppendRequest(xdocRequest, xelmDetail, "PrefVendorRef", this.fldPreferredVendorRef);
            }
            else
            {
                // Single-sided form: one description, one price or percent, and one account, all
                // taken from the sales-side fields.
                xelmDetail = xdocRequest.CreateElement("SalesOrPurchaseMod");
                xelmRequest.AppendChild(xelmDetail);

                localSession.AppendRequest(xdocRequest, xelmDetail, "Desc", this.fldDescription);

                // Chooses PricePercent or Price by rateType, so only one of them is sent. A
                // percent is never sent in the sales-and-purchase branch above.
                if (this.rateType == enOrderRate.DALROTIXPercent)
                    localSession.AppendRequest(xdocRequest, xelmDetail, "PricePercent", CCRQConvert.Percent(this.fldSalesPricePercent));
                else
                    localSession.AppendRequest(xdocRequest, xelmDetail, "Price", CCRQConvert.Price(this.fldSalesPrice));

                // Same rule as the other account references: always on add, and on modify only
                // when SupportedVersionNo is at least 7.
                if (addIt || localSession.SupportedVersionNo >= 7)
                    localSession.AppendRequest(xdocRequest, xelmDetail, "AccountRef", this.fldIncomeAccount);
            }
        }
        
		protected override void TransferRest(XmlNode xnodeRet) {
        }

		public override DALROTIX.DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIX.DALROTIXQuickItem dsItem, int loop) {
			DALROTIX.DALROTIXQuickItem.ItemDataRow row;
            row = base.ItemRow(dsItem, loop);

			return row;
        }
        
		/// <summary>
		/// Returns null when Query returns null. Each node that fails to convert leaves a null
		/// slot, and any other failure is logged and rethrown with code 2740.
		/// </summary>
		public Service[] List(params Filter[] inFilter) {
            Service[] outList;
            XmlNodeList xNodeList;

			try	{
                xNodeList = this.Query(inFilter);

				if (xNodeList == null) 
					return null;
				else {
					outList = new Service[xNodeList.Count];
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
                            outList[loop] = new Service(xNodeList[loop], localSession);
                        }
                        catch {}
					}
					return outList;
				}
            }
            catch (Exception ex)
			{
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2740, "Cannot create a list of Service items", ex);
			}
		}

		/// <summary>
		/// Returns an empty list, never null, when there are no results. Items are ordered by
		/// FullName.
		/// </summary>
		public System.Collections.Generic.SortedList<string, Service> SortList(params Filter[] qryFilter)
		{
            System.Collections.Generic.SortedList<string, Service> outList = new System.Collections.Generic.SortedList<string, Service>();

			try	{
                XmlNodeList xNodeList = this.Query(qryFilter);

				if (xNodeList != null)
				{
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
							Service inItem = new Service(xNodeList[loop], localSession);
							// A duplicate or null FullName makes Add throw; the catch logs it and
							// the item is left out, so the first item with a given name is kept.
							outList.Add(inItem.FullName, inItem);
						}
						catch (Exception eX)
						{
                            DALROTIXInfo.CurrentLogger.logError(eX.Message);
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new DALROTIXException(this, 0, "Cannot create a sorted list of Service items: " + ex.Message, ex);
			}

			return outList;
		}

		/// <summary>
		/// Uses a minimum version of 2.0, or 3.0 when IsCanada is set, for the base query.
		/// </summary>
		protected override XmlNodeList Query(params Filter[] inFilter) {
			double minVersion = 2.0;

			if (localSession.IsCanada) {
                minVersion = 3.0;
            }

			XmlNodeList outList = base.Query(minVersion, inFilter);
			return outList;
		}
	}
}
