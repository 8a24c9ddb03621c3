using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Payment item.  Both the regular and the DALROTIX add-on functions are contained in this class.
    /// </summary>
    public class Payment : Item
    {
        // I'm not sure that these types of classes (not derived directly from Item) are particularly useful.  Normally the ...Returns (ItemSitesReturns) class 
        // will return a more compatible object from a higher level, such as plain Item or BaseFileObject.
        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="inSession"></param>
        public Payment(Session inSession)
            : base(inSession)
        {
            // Clear runs before ItemType is set so that the base reset cannot overwrite the type
            // this class reports from ObjectType.
            Clear();
            ItemType = enObjectType.Payment;
        }

        /// <summary>
        /// Used only by GetItem to build one Payment per returned record node; the fields are reset
        /// and the type is fixed before the XML is read in.
        /// </summary>
        private Payment(XmlNode inData, Session inSession)
            : base(inSession)
        {
            Clear();
            ItemType = enObjectType.Payment;
            TransferIn(inData);
        }

        /// <summary>
        /// Constructor where we copy the data at a higher level and transfer it here.
        /// </summary>
        /// <param name="inItem"></param>
        public Payment(Item inItem)
            : base(inItem.CurrentSession)
        {
            // No Clear here, so the object holds exactly what TransferIn takes from the source
            // item's data and nothing else.
            TransferIn(inItem.Data);
        }

        /// <summary>
        /// Class name
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "Payment";
        }

        /// <summary>
        /// Clear the object of values.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Get the query request string.
        /// </summary>
        /// <returns></returns>
        protected override string QueryRequest()
        {
            return "ItemPaymentQueryRq";
        }

        /// <summary>
        /// Get the query response string
        /// </summary>
        /// <returns></returns>
        protected override string QueryResponse()
        {
            return "ItemPaymentQueryRs";
        }

        /// <summary>
        /// Get the object type (as an enObjectType)
        /// </summary>
        /// <returns></returns>
        public override enObjectType ObjectType()
        {
            // Returns the stored ItemType rather than a constant, so the value set in the
            // constructor is what callers see.
            return ItemType;
        }

        /// <summary>
        /// Is it a list or a transaction?
        /// </summary>
        /// <returns></returns>
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Get a copy of the item.
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="localSession"></param>
        /// <returns></returns>
        protected override Item GetItem(System.Xml.XmlNode inData, Session localSession)
        {
            // The new object shares the session passed in, not necessarily this object's own
            // session.
            return new Payment(inData, localSession);
        }

        /// <summary>
        /// Perform the add or update operation on the item
        /// </summary>
        /// <param name="AddIt"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        protected override bool AddOrUpdate(bool AddIt, out string message)
        {
            // The add request is sent with version 2 and the modify request with version 3, so a
            // session below 3 can add payment items but not change them.
            if (AddIt)
            {
                // The five strings are, in order, the request, the inner element, the response and
                // the returned record names, and all must match the XML schema exactly.
                return ItemAddUpdate(AddIt, 2, "ItemPaymentAddRq", "ItemPaymentAdd", "ItemPaymentAddRs", "ItemPaymentRet", out message);
            }
            else
            {
                return ItemAddUpdate(AddIt, 3, "ItemPaymentModRq", "ItemPaymentMod", "ItemPaymentModRs", "ItemPaymentRet", out message);
            }
        }

        /// <summary>
        /// Finish the add or update operation by setting parameters.
        /// </summary>
        /// <param name="AddIt"></param>
        /// <param name="xdocRequest"></param>
        /// <param name="xelmRequest"></param>
        protected override void ItemAddUpdateRest(bool AddIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            // Note: the description is required for a Payment Item but the schema doesn't indicate this fact.
            localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", Description);
        }

        /// <summary>
        /// Transfer the object into memory from the Xml data.
        /// </summary>
        /// <param name="xnodeRet"></param>
        protected override void TransferRest(XmlNode xnodeRet)
        {
            // This is a "list" and there's nothing more than what the base object does for a list type object.
        }

        /// <summary>
        /// Return a copy of the record in the item data set.
        /// </summary>
        /// <param name="dsItem"></param>
        /// <param name="loop"></param>
        /// <returns></returns>
        public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
        {
            // No payment-specific columns are added, so the row holds only what the base Item
            // fills in.
            // There's nothing to do here (yet).
            return base.ItemRow(dsItem, loop);
        }

        /// <summary>
        /// Run a QBXML query with the correct settings/request elements for payment items.
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // The query needs version 2 at least, or 3 when the session is for the Canadian
            // edition.
            double MinVersion = qbVersion2;


            // A Canadian session raises the required version for the query only; AddOrUpdate keeps
            // its own numbers.
            if (localSession.IsCanada) MinVersion = qbVersion3;

            return Query(MinVersion, inFilter);
        } // Query
    } // class Payment

    /// <summary>
    /// Non-inventory non-reorderable item.  Both the regular and the DALROTIX add-on functions are contained in this class.
    /// </summary>
    public class NonInventory : Item
    {
        // I'm not sure that these types of classes (not derived directly from Item) are particularly useful.  Normally the ...Returns (ItemSitesReturns) class 
        // will return a more compatible object from a higher level, such as plain Item or BaseFileObject.
        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="inSession"></param>
        public NonInventory(Session inSession)
            : base(inSession)
        {
            // Clear runs before ItemType is set so that the base reset cannot overwrite the
            // non-inventory type.
            Clear();
            ItemType = enObjectType.NonInventory;
        }

        /// <summary>
        /// Used only by GetItem and SortList to build one object per returned record node.
        /// </summary>
        private NonInventory(XmlNode inData, Session inSession)
            : base(inSession)
        {
            Clear();
            ItemType = enObjectType.NonInventory;
            TransferIn(inData);
        }

        /// <summary>
        /// Constructor where we copy the data at a higher level and transfer it here.
        /// </summary>
        /// <param name="inItem"></param>
        public NonInventory(Item inItem)
            : base(inItem.CurrentSession)
        {
            // The data is copied from the source item through its XML, without a Clear first.
            TransferIn(inItem.Data);
        }

        /// <summary>
        /// Class name
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "NonInventory";
        }

        /// <summary>
        /// Clear the object of values.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Get the query request string.
        /// </summary>
        /// <returns></returns>
        protected override string QueryRequest()
        {
            return "ItemNonInventoryQueryRq";
        }

        /// <summary>
        /// Get the query response string
        /// </summary>
        /// <returns></returns>
        protected override string QueryResponse()
        {
            return "ItemNonInventoryQueryRs";
        }

        /// <summary>
        /// Get the object type (as an enObjectType)
        /// </summary>
        /// <returns></returns>
        public override enObjectType ObjectType()
        {
            return ItemType;
        }

        /// <summary>
        /// Is it a list or a transaction?
        /// </summary>
        /// <returns></returns>
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Get a copy of the item.
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="localSession"></param>
        /// <returns></returns>
        protected override Item GetItem(System.Xml.XmlNode inData, Session localSession)
        {
            return new NonInventory(inData, localSession);
        }

        /// <summary>
        /// Perform the add or update operation on the item
        /// </summary>
        /// <param name="AddIt"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        protected override bool AddOrUpdate(bool AddIt, out string message)
        {
            if (AddIt)
            {
                // Both add and modify are sent with version 2.
                return ItemAddUpdate(AddIt, 2, "ItemNonInventoryAddRq", "ItemNonInventoryAdd", "ItemNonInventoryAddRs", "ItemNonInventoryRet", out message);
            }
            else
            {
                return ItemAddUpdate(AddIt, 2, "ItemNonInventoryModRq", "ItemNonInventoryMod", "ItemNonInventoryModRs", "ItemNonInventoryRet", out message);
            }
        }

        /// <summary>
        /// Finish the add or update operation by setting parameters.
        /// </summary>
        /// <param name="AddIt"></param>
        /// <param name="xdocRequest"></param>
        /// <param name="xelmRequest"></param>
        protected override void ItemAddUpdateRest(bool AddIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            // You can set the parent object (sub-item relationship) with the following statement.
            Session.AppendRequest(xdocRequest, xelmRequest, "ParentRef", fldParent);

            // The manufacturer part number is sent only when the session supports version 7 or
            // later; on older versions the field is left out of the request.
            if (localSession.SupportedVersionNo >= qbVersion7)
            {
                // These two parameters are new.
                localSession.AppendRequest(xdocRequest, xelmRequest, "ManufacturerPartNumber", ManufacturersPartNumber);
            }

            // The unit of measure set is also version 7 or later only.
            if (localSession.SupportedVersionNo >= qbVersion7)
            {
                Session.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", fldUnitOfMeasureRef);
            }

            // These two parameters have always existed.
            Session.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", fldSalesTaxCode);

            XmlElement xelmSubR;

            // ItemUsedOrPurchased picks the sub-element: SalesAndPurchase carries separate sales
            // and purchase details, SalesOrPurchase carries a single description, price and
            // account.
            if (ItemUsedOrPurchased)
            {
                // The add and modify requests use different element names; the Mod suffix is
                // required on modify.
                if (AddIt)
                {
                    xelmSubR = xdocRequest.CreateElement("SalesAndPurchase");
                }
                else
                {
                    xelmSubR = xdocRequest.CreateElement("SalesAndPurchaseMod");
                }
                // The sub-element is attached first and its children are then appended to it, so
                // they end up nested inside it.
                xelmRequest.AppendChild(xelmSubR);
                localSession.AppendRequest(xdocRequest, xelmSubR, "SalesDesc", Description);
                localSession.AppendRequest(xdocRequest, xelmSubR, "SalesPrice", CCRQConvert.Price(fldSalesPrice));
                // On modify the income account is sent only from version 7; below that it goes out
                // only when adding.
                if (AddIt || (localSession.SupportedVersionNo >= qbVersion7))
                {
                    Session.AppendRequest(xdocRequest, xelmSubR, "IncomeAccountRef", fldIncomeAccount);
                }
                localSession.AppendRequest(xdocRequest, xelmSubR, "PurchaseDesc", PurchaseDescription);
                localSession.AppendRequest(xdocRequest, xelmSubR, "PurchaseCost", CCRQConvert.Price(PurchaseCost));
                // The expense account follows the same rule as the income account: always on add,
                // and on modify only from version 7.
                if (AddIt || (localSession.SupportedVersionNo >= qbVersion7))
                {
                    Session.AppendRequest(xdocRequest, xelmSubR, "ExpenseAccountRef", fldExpenseAccount);
                }
                Session.AppendRequest(xdocRequest, xelmSubR, "PrefVendorRef", fldPreferredVendorRef);
            }
            else
            {
                if (AddIt)
                {
                    xelmSubR = xdocRequest.CreateElement("SalesOrPurchase");
                }
                else
                {
                    xelmSubR = xdocRequest.CreateElement("SalesOrPurchaseMod");
                }
                xelmRequest.AppendChild(xelmSubR);
                localSession.AppendRequest(xdocRequest, xelmSubR, "Desc", Description);
                // A percentage rate sends PricePercent instead of Price, so the request never
                // carries both.
                if (rateType == enOrderRate.RatePercent)
                    localSession.AppendRequest(xdocRequest, xelmSubR, "PricePercent", CCRQConvert.Percent(fldSalesPricePercent));
                else
                    localSession.AppendRequest(xdocRequest, xelmSubR, "Price", CCRQConvert.Price(fldSalesPrice));

                // The single account follows the same rule: always on add, and on modify only from
                // version 7.
                if (AddIt || (localSession.SupportedVersionNo >= qbVersion7))
                {
                    Session.AppendRequest(xdocRequest, xelmSubR, "AccountRef", fldIncomeAccount);
                }
            }
        }

        /// <summary>
        /// Return a copy of the record in the item data set.
        /// </summary>
        /// <param name="dsItem"></param>
        /// <param name="loop"></param>
        /// <returns></returns>
        public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
        {
            // The row holds only what the base Item fills in.
            return base.ItemRow(dsItem, loop);
        }

        /// <summary>
        /// Return a sorted (by FullName) list of all of the NonInventory items that meet the specified criteria.
        /// </summary>
        /// <param name="qryFilter"></param>
        /// <returns></returns>
        public SortedList<string, NonInventory> SortList(params Filter[] qryFilter)
        {
            // The list is keyed by FullName, so the results come out in name order.
            SortedList<string, NonInventory> MySortedList = new SortedList<string, NonInventory>();
            string errText;

            try
            {
                // Get the records that were requested
                XmlNodeList dataList = Query(qryFilter);

                // A null query result gives back an empty list, not null.
                if (dataList != null)
                {
                    for (int x = 0; x < dataList.Count; x++)
                    {
                        // A record that fails to load, or whose FullName is already in the list
                        // (SortedList.Add throws on a duplicate key), is logged and skipped, and
                        // the rest of the list is still built.
                        try
                        {
                            // Create a local copy of the File object as an element in the list
                            NonInventory iObject = new NonInventory(dataList[x], localSession);
                            MySortedList.Add(iObject.FullName, iObject);
                        }
                        catch (Exception exc)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exc.Message);
                        }
                    }
                }

                // The list may be empty but is never null.
                return MySortedList;
            }
            catch (Exception exc)
            {
                // Any failure outside the per-record loop, such as in the query itself, is wrapped
                // with the class context and rethrown.
                errText = String.Format("Cannot create a sorted list of NonInventory items: {0}", exc.Message);

                throw new DALROTIXException(this, 0, errText, exc);
            }
        }

        /// <summary>
        /// Run a QBXML query with the correct settings/request elements for non-inventory items.
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // The query needs version 2 at least, or 3 when the session is for the Canadian
            // edition.
            double MinVersion = qbVersion2;


            if (localSession.IsCanada) MinVersion = qbVersion3;

            return Query(MinVersion, inFilter);
        } // Query

        /// <summary>
        /// Transfer the object into memory from the Xml data.
        /// </summary>
        /// <param name="xnodeRet"></param>
        protected override void TransferRest(XmlNode xnodeRet)
        {
            // This is a "list" and there's nothing more than what the base object does for a list type object.
        }
    } // class NonInventory


    /// <summary>
    /// Inventory
    /// </summary>
    public class Inventory : Item
    {
        // I'm not sure that these types of classes (not derived directly from Item) are particularly useful.  Normally the ...Returns (ItemSitesReturns) class 
        // will return a more compatible object from a higher level, such as plain Item or BaseFileObject.
        /// <summary>
        /// Basic constructor.
        /// </summary>
        /// <param name="inSession"></param>
        public Inventory(Session inSession)
            : base(inSession)
        {
            // Clear runs before ItemType is set so that the base reset cannot overwrite the
            // inventory type.
            Clear();
            ItemType = enObjectType.Inventory;
        }

        private Inventory(XmlNode inData, Session inSession)
            : base(inSession)
        {
            // Used by GetItem and SortList to build one object per returned record node.
            TransferIn(inData);
        }

        /// <summary>
        /// Constructor where we copy the data at a higher level and transfer it here.
        /// </summary>
        /// <param name="inItem"></param>
        public Inventory(Item inItem)
            : base(inItem.CurrentSession)
        {
            // The data is copied from the source item through its XML.
            TransferIn(inItem.Data);
        }

        /// <summary>
        /// Class name
        /// </summary>
        /// <returns></returns>
        public override string ClassName()
        {
            return "Inventory";
        }

        /// <summary>
        /// Clear the object of values.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Get the query request string.
        /// </summary>
        /// <returns></returns>
        protected override string QueryRequest()
        {
            return "ItemInventoryQueryRq";
        }

        /// <summary>
        /// Get the query response string
        /// </summary>
        /// <returns></returns>
        protected override string QueryResponse()
        {
            return "ItemInventoryQueryRs";
        }

        /// <summary>
        /// Get the object type (as an enObjectType)
        /// </summary>
        /// <returns></returns>
        public override enObjectType ObjectType()
        {
            return ItemType;
        }

        /// <summary>
        /// Is it a list or a transaction?
        /// </summary>
        /// <returns></returns>
        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Get a copy of the item.
        /// </summary>
        /// <param name="inData"></param>
        /// <param name="localSession"></param>
        /// <returns></returns>
        protected override Item GetItem(System.Xml.XmlNode inData, Session localSession)
        {
            return new Inventory(inData, localSession);
        }

        /// <summary>
        /// Return a copy of the record in the item data set.
        /// </summary>
        /// <param name="dsItem"></param>
        /// <param name="loop"></param>
        /// <returns></returns>
        public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
        {
            // There's nothing to do here (yet).
            return base.ItemRow(dsItem, loop);
        }

        /// <summary>
        /// Return a sorted (by FullName) list of all of the Inventory items that meet the specified criteria.
        /// </summary>
        /// <param name="qryFilter"></param>
        /// <returns></returns>
        public SortedList<string, Inventory> SortList(params Filter[] qryFilter)
        {
            // The list is keyed by FullName, so the results come out in name order.
            SortedList<string, Inventory> MySortedList = new SortedList<string, Inventory>();
            string errText;

            try
            {
                // Get the records that were requested
                XmlNodeList dataList = Query(qryFilter);

                // A null query result gives back an empty list, not null.
                if (dataList != null)
                {
                    for (int x = 0; x < dataList.Count; x++)
                    {
                        // A record that fails to load, or whose FullName is already present, is
                        // logged and skipped without stopping the loop.
                        try
                        {
                            // Create a local copy of the File object as an element in the list
                            Inventory iObject = new Inventory(dataList[x], localSession);
                            MySortedList.Add(iObject.FullName, iObject);
                        }
                        catch (Exception exc)
                        {
                            DALROTIXInfo.CurrentLogger.logError(exc.Message);
                        }
                    }
                }

                return MySortedList;
            }
            catch (Exception exc)
            {
                // Any failure outside the per-record loop is wrapped with the class context and
                // rethrown.
                errText = String.Format("Cannot create a sorted list of Inventory items: {0}", exc.Message);

                throw new DALROTIXException(this, 0, errText, exc);
            }
        }

        /// <summary>
        /// Run a QBXML query with the correct settings/request elements for inventory items.
        /// </summary>
        /// <param name="inFilter"></param>
        /// <returns></returns>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // The query needs version 2 at least, or 3 when the session is for the Canadian
            // edition.
            double MinVersion = qbVersion2;


            if (localSession.IsCanada) MinVersion = qbVersion3;

            return Query(MinVersion, inFilter);
        } // Query

        /// <summary>
        /// Perform the add or update operation on the item
        /// </summary>
        /// <param name="AddIt"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        protected override bool AddOrUpdate(bool AddIt, out string message)
        {
            // Add is sent with version 2 and modify with version 2.1.
            if (AddIt)
            {
                return ItemAddUpdate(AddIt, 2, "ItemInventoryAddRq", "ItemInventoryAdd", "ItemInventoryAddRs", "ItemInventoryRet", out message);
            }
            else
            {
                // There's an error in the schema where they don't call it ItemInventoryModRq but this is the correct thing.  
                return ItemAddUpdate(AddIt, 2.1, "ItemInventoryModRq", "ItemInventoryMod", "ItemInventoryModRs", "ItemInventoryRet", out message);
            }
        }

        /// <summary>
        /// Finish the add or update operation by setting parameters.
        /// </summary>
        /// <param name="AddIt"></param>
        /// <param name="xdocRequest"></param>
        /// <param name="xelmRequest"></param>
        protected override void ItemAddUpdateRest(bool AddIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            // You can set the parent object (sub-item relationship) with the following statement.
            Session.AppendRequest(xdocRequest, xelmRequest, "ParentRef", fldParent);

            // The manufacturer part number is sent only from version 7.
            if (localSession.SupportedVersionNo >= qbVersion7)
            {
                // These two parameters are new.
                localSession.AppendRequest(xdocRequest, xelmRequest, "ManufacturerPartNumber", ManufacturersPartNumber);
            }

            // The unit of measure set is sent only from version 7.
            if (localSession.SupportedVersionNo >= qbVersion7)
            {
                Session.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", fldUnitOfMeasureRef);
            }

            // These two parameters have always existed.
            Session.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", fldSalesTaxCode);
            // Unlike NonInventory, inventory sales and purchase fields sit directly on the request
            // element, with no sub-element around them.
            localSession.AppendRequest(xdocRequest, xelmRequest, "SalesDesc", Description);
            localSession.AppendRequest(xdocRequest, xelmRequest, "SalesPrice", CCRQConvert.Price(fldSalesPrice));
            // On modify the income account is sent only from version 7; it is always sent on add.
            if (AddIt || (localSession.SupportedVersionNo >= qbVersion7))
            {
                Session.AppendRequest(xdocRequest, xelmRequest, "IncomeAccountRef", fldIncomeAccount);
            }
            localSession.AppendRequest(xdocRequest, xelmRequest, "PurchaseDesc", PurchaseDescription);
            localSession.AppendRequest(xdocRequest, xelmRequest, "PurchaseCost", CCRQConvert.Price(PurchaseCost));
            // The COGS account, preferred vendor and asset account go out on both add and modify.
            Session.AppendRequest(xdocRequest, xelmRequest, "COGSAccountRef", fldCOGSAccount);
            Session.AppendRequest(xdocRequest, xelmRequest, "PrefVendorRef", fldPreferredVendorRef);

            Session.AppendRequest(xdocRequest, xelmRequest, "AssetAccountRef", AssetAccount);

            // ReorderPoint is sent only when one has been set, so an unset point is left out of
            // the request rather than sent as zero.
            if (HasReorderBuildPoint)
            {
                localSession.AppendRequest(xdocRequest, xelmRequest, "ReorderPoint", CCRQConvert.Quantity(ReorderBuildPoint));
            }
        }

        /// <summary>
        /// Transfer the object into memory from the Xml data.
        /// </summary>
        /// <param name="xnodeRet"></param>
        protected override void TransferRest(System.Xml.XmlNode xnodeRet)
        {
            // This is a "list" and there's nothing more than what the base object does for a list type object.
        }
    } // class Inventory
} // namespace DALROTIX.Quick
