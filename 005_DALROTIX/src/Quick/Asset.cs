/*
 * Represents a fixed-asset item and supplies the request and response element names used to query,
 * add and modify it. The base Item drives the exchanges, and these overrides choose the names, the
 * request version and the object type. List and SortList turn query results into Asset objects.
 * Assets add no type-specific fields to requests or responses, and the query version depends on
 * whether the session is Canadian.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Summary description for Asset.
    /// </summary>
    public class Asset : Item
    {

        // Instance creation

        public Asset(Session inSession)
            : base(inSession)
        {
            Clear();
            this.itemType = enObjectType.Asset;
        }

        /// <summary>
        /// Used for query results: clears the fields, sets the type, then fills them from the
        /// returned XML node.
        /// </summary>
        private Asset(XmlNode inData, Session inSession)
            : base(inSession)
        {
            Clear();
            this.itemType = enObjectType.Asset;
            this.TransferIn(inData);
        }

        /// <summary>
        /// Copies the Data of an existing item into a new Asset on the same session.
        /// </summary>
        public Asset(Item inItem)
            : base(inItem.CurrentSession)
        {
            this.itemType = enObjectType.Asset;
            this.TransferIn(inItem.Data);
        }

        // Required

        public override string ClassName()
        {
            return ("Asset");
        }

        #region Pure virtuals

        protected override void Clear()
        {
            base.Clear();
        }

        protected override string QueryRequest()
        {
            return ("ItemFixedAssetQueryRq");
        }

        protected override string QueryResponse()
        {
            return ("ItemFixedAssetQueryRs");
        }

        public override enObjectType ObjectType()
        {
            return (this.itemType);
        }

        protected override enObjectClass ObjectClass()
        {
            return (enObjectClass.Item);
        }

        protected override Item GetItem(XmlNode inData, Session localSession)
        {
            Item item;

            item = new Asset(inData, localSession);

            return (item);
        }

        protected override bool AddOrUpdate(bool addIt, out string message)
        {
            // Add and modify both use version 3.0 and the same ret element, and differ only in the
            // request names.
            if (addIt)
                return (ItemAddUpdate(addIt, 3.0, "ItemFixedAssetAddRq", "ItemFixedAssetAdd", "ItemFixedAssetAddRs", "ItemFixedAssetRet", out message));
            return (ItemAddUpdate(addIt, 3.0, "ItemFixedAssetModRq", "ItemFixedAssetMod", "ItemFixedAssetModRs", "ItemFixedAssetRet", out message));
        }
        #endregion

        /// <summary>
        /// No extra fields are written here, so only what the base request builder adds is sent.
        /// </summary>
        protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            return;
        }
        protected override void TransferRest(XmlNode xnodeRet)
        {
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
        /// The array has one slot per returned node, and a node that fails to convert leaves its
        /// slot null instead of being dropped. Returns null when the query returns null. Query
        /// failures are logged as critical and rethrown as a DALROTIXException with code 2100.
        /// </summary>
        public Asset[] List(params Filter[] inFilter)
        {
            XmlNodeList nodeList;
            Asset[] items;

            try
            {
                nodeList = Query(inFilter);
                if (nodeList != null)
                {
                    items = new Asset[nodeList.Count];

                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        try
                        {
                            items[i] = new Asset(nodeList[i], localSession);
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
                throw (new DALROTIXException(this, 2100, "Cannot create a list of Asset items", e));
            }
        }
        /// <summary>
        /// Keys the list on FullName. A node that fails to convert, or whose name is already
        /// present, is logged and skipped, so the first item with a given name is the one kept. The
        /// method never returns null; an empty list means there were no usable results.
        /// </summary>
        public SortedList<string, Asset> SortList(params Filter[] qryFilter)
        {
            SortedList<string, Asset> slist;
            Asset aitem;

            slist = new SortedList<string, Asset>();

            try
            {
                XmlNodeList nodeList = Query(qryFilter);

                if (nodeList != null)
                    for (int i = 0; i < nodeList.Count; i++)
                    {
                        try
                        {
                            aitem = new Asset(nodeList[i], localSession);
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
                throw (new DALROTIXException(this, 0, "Cannot create a sorted list of asset items: " + e.Message, e));
            }

            return (slist);
        }
        // Asset items are treated differently between US and Canadian versions
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // The version passed to the base query is the only difference between the US and
            // Canadian paths.
            double qbVersion = Quick.Item.qbVersion2;
            if (localSession.IsCanada)
                qbVersion = Quick.Item.qbVersion3;
            XmlNodeList nodeList = base.Query(qbVersion, inFilter);
            return (nodeList);
        }
    }
}
