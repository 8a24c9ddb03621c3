/*
 * Represents a non-inventory item and builds the type-specific part of its add and modify
 * requests. The base Item drives queries and updates, and these overrides supply the element
 * names, request version 2.0 and the object type. ItemAddUpdateRest appends the extra fields under
 * the request element. List and SortList turn query results into NonInventory objects, and Query
 * picks the request version by country.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Summary description for NonInventory.
	/// </summary>
	public class NonInventory : Item
	{

		// Instance creation

		public NonInventory(Session inSession) : base(inSession)
		{
			Clear();
            this.itemType = enObjectType.NonInventory;
		}

		/// <summary>
		/// Used for query results: clears the fields, sets the type, then fills them from the XML
		/// node.
		/// </summary>
		private NonInventory(XmlNode inData, Session inSession) : base(inSession)
		{
			Clear();
            this.itemType = enObjectType.NonInventory;
            this.TransferIn(inData);
		}

        /// <summary>
        /// Copies another item's Data into a new object on the same session.
        /// </summary>
        public NonInventory(Item inItem)
            : base(inItem.CurrentSession)
		{
            this.TransferIn(inItem.Data);
		}


		// Required

        public override string ClassName()
        {
            return ("NonInventory");
        }

		#region Pure virtuals
		protected override void Clear()
		{
			base.Clear();
		}

		protected override string QueryRequest()
		{
			return("ItemNonInventoryQueryRq");
		}

		protected override string QueryResponse()
		{
			return("ItemNonInventoryQueryRs");
		}

		public override enObjectType ObjectType()
		{
			return(this.itemType);
		}

		protected override enObjectClass ObjectClass()
		{
			return(enObjectClass.Item);
		}

		protected override Item GetItem(XmlNode inData, Session localSession)
		{
			Item	item;

			item = new NonInventory(inData, localSession);

			return(item);
		}


		protected override bool AddOrUpdate(bool addIt, out string message)
		{
			// Add and modify both use version 2.0 and the same ret element, and differ only in the
			// request names.
			if (addIt)
                return (ItemAddUpdate(addIt, 2.0, "ItemNonInventoryAddRq", "ItemNonInventoryAdd", "ItemNonInventoryAddRs", "ItemNonInventoryRet", out message));
			return (ItemAddUpdate(addIt, 2.0, "ItemNonInventoryModRq", "ItemNonInventoryMod", "ItemNonInventoryModRs", "ItemNonInventoryRet", out message));
		}
		#endregion

        protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            // ParentRef and SalesTaxCodeRef are always appended. The order of the append calls
            // here sets the order of the elements in the request.
            localSession.AppendRequest(xdocRequest, xelmRequest, "ParentRef", fldParent);

            // ManufacturerPartNumber and UnitOfMeasureSetRef are sent only when the session's
            // supported version is at least qbVersion7.
            if (localSession.SupportedVersionNo >= qbVersion7)
                localSession.AppendRequest(xdocRequest, xelmRequest, "ManufacturerPartNumber", fldManufacturerPartNumber);

            if (localSession.SupportedVersionNo >= qbVersion7)
                localSession.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef",  fldUnitOfMeasureRef);

            localSession.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", fldSalesTaxCode);

            XmlElement elmInfo;

            // An item that is both sold and purchased gets a SalesAndPurchaseMod block with
            // separate sales and purchase descriptions, prices and accounts plus a preferred
            // vendor. Otherwise a single SalesOrPurchaseMod block carries one description, one
            // price and one account.
            if (ItemUsedOrPurchased)
            {
                elmInfo = xdocRequest.CreateElement("SalesAndPurchaseMod");
                xelmRequest.AppendChild(elmInfo);
                localSession.AppendRequest(xdocRequest, elmInfo, "SalesDesc", fldDescription);
                localSession.AppendRequest(xdocRequest, elmInfo, "SalesPrice", CCRQConvert.Price(fldSalesPrice));

                // Add requests always include the account reference, while modify requests include
                // it only from qbVersion7 on. The same rule applies to ExpenseAccountRef and
                // AccountRef below.
                if (addIt || (localSession.SupportedVersionNo >= qbVersion7))
                    localSession.AppendRequest(xdocRequest, elmInfo, "IncomeAccountRef", fldIncomeAccount);

                localSession.AppendRequest(xdocRequest, elmInfo, "PurchaseDesc", fldPurchaseDescription);
                localSession.AppendRequest(xdocRequest, elmInfo, "PurchaseCost", CCRQConvert.Price(fldPurchaseCost));

                if (addIt || (localSession.SupportedVersionNo >= qbVersion7))
                    localSession.AppendRequest(xdocRequest, elmInfo, "ExpenseAccountRef", fldExpenseAccount);

                localSession.AppendRequest(xdocRequest, elmInfo, "PrefVendorRef", fldPreferredVendorRef);
            }
            else
            {
                elmInfo = xdocRequest.CreateElement("SalesOrPurchaseMod");
                xelmRequest.AppendChild(elmInfo);
                localSession.AppendRequest(xdocRequest, elmInfo, "Desc", fldDescription);
                // With a percent rate the price is sent as PricePercent through
                // CCRQConvert.Percent; any other rate type sends a fixed Price.
                if (rateType == enOrderRate.rtPercent)
                    localSession.AppendRequest(xdocRequest, elmInfo, "PricePercent", CCRQConvert.Percent(fldSalesPricePercent));
                else
                    localSession.AppendRequest(xdocRequest, elmInfo, "Price", CCRQConvert.Price(fldSalesPrice));
               
                if (addIt || (localSession.SupportedVersionNo >= qbVersion7))
                    localSession.AppendRequest(xdocRequest, elmInfo, "AccountRef", fldIncomeAccount);
            }

            return;
        }
        /// <summary>
        /// Give the user the option to override how the data is placed into the itemRow
        /// </summary>
        /// <param name="dsItem">dsItem dataset being built</param>
        /// <param name="loop">current loop value</param>
        /// <returns></returns>
        public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
        {
            DALROTIXQuickItem.ItemDataRow itemRow = base.ItemRow(dsItem, loop);

            return (itemRow);
        }

        /// <summary>
        /// The array has one slot per returned node, and a node that fails to convert leaves a null
        /// slot while its error is swallowed. Returns null when the query returns null. Query
        /// failures are logged as critical and rethrown with code 2600.
        /// </summary>
        public NonInventory[] List(params Filter[] inFilter)
        {
            XmlNodeList nodeList;
            NonInventory[] items;

            try
            {
                nodeList = Query(inFilter);
                if (nodeList != null)
                {
                    items = new NonInventory[nodeList.Count];

                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        try
                        {
                            items[i] = new NonInventory(nodeList[i], localSession);
                        }
                        catch { }
                    }

                    return (items);
                }
                return (null);
            }
            catch (Exception e)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Message);
                throw (new DALROTIXException(this, 2600, "Cannot create a list of Non Inventory items", e));
            }
        }
        /// <summary>
        /// Keys the list on FullName. Nodes that fail to convert or repeat a name are logged and
        /// skipped, so the first item with a given name is kept. Always returns a list, which may
        /// be empty.
        /// </summary>
        public SortedList<string, NonInventory> SortList(params Filter[] qryFilter)
        {
            SortedList<string, NonInventory> slist;
            NonInventory aitem;

            slist = new SortedList<string, NonInventory>();

            try
            {
                XmlNodeList nodeList = Query(qryFilter);

                if (nodeList != null)
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        try
                        {
                            aitem = new NonInventory(nodeList[i], localSession);
                            slist.Add(aitem.FullName, aitem);
                        }
                        catch (Exception ex)
                        {
                            DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        }
                    }
            }
            catch (Exception e)
            {
                throw (new DALROTIXException(this, 0, "Cannot create a sorted list of NonInventory items: " + e.Message, e));
            }

            return (slist);
        }
        // NonInventory items are treated differently between US and Canadian versions
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // US sessions query with qbVersion2 and Canadian sessions with qbVersion3.
            double qbVersion = Quick.Item.qbVersion2;
            if (localSession.IsCanada)
                qbVersion = Quick.Item.qbVersion3;
            XmlNodeList nodeList = base.Query(qbVersion, inFilter);
            return (nodeList);
        }
        /// <summary>
        /// Nothing is read from the response beyond what the base class transfers.
        /// </summary>
        protected override void TransferRest(XmlNode xnodeRet)
        {
            return;
        }
	}
}
