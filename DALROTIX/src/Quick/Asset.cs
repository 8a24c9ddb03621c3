/*
 * Represents fixed-asset list items by reusing the Item base class and supplying the fixed-asset
 * request names, query version and factory that the base needs. A query returns XML nodes. The
 * private constructor turns each node into an Asset through TransferIn, and SortList gathers them
 * keyed by FullName. Saving goes through AddOrUpdate, which hands the add or modify message names
 * to the shared ItemAddUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using DALROTIX.Quick;
namespace DALROTIX.Quick
{
    public class Asset : Item
    {
        public Asset(Session inSession)
            :
            base(inSession)
        {
            Clear();
            // ObjectType reports this field, so it is set after Clear.
            ItemType = enObjectType.FixedAsset;
        }
        private Asset(XmlNode inData, Session inSession)
            :
            base(inSession)
        {
            Clear();
            ItemType = enObjectType.FixedAsset;
            // Clear runs first, so any field missing from the node keeps its default value.
            TransferIn(inData);
        }

        public Asset(Item inItem)
            :
            base(inItem.CurrentSession)
        {
            // Copies an existing item by reparsing its XML Data under the same session.
            TransferIn(inItem.Data);
        }

        #region Base class overrides
        public override string ClassName()
        {
            return "Asset";
        }
        protected override void Clear()
        {
            base.Clear();
        }

        protected override string QueryRequest()
        {
            return "ItemFixedAssetQueryRq";
        }

        protected override string QueryResponse()
        {
            return "ItemFixedAssetQueryRs";
        }

        public override enObjectType ObjectType()
        {
            return ItemType;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Factory the base class uses to wrap each returned node as an Asset bound to the given
        /// session.
        /// </summary>
        protected override Item GetItem(XmlNode inData, Session localSession)
        {
            return new Asset(inData, localSession);
        }

        /// <summary>
        /// Both branches send version 3.0 and expect an ItemFixedAssetRet record back. Only the
        /// request, element and response names differ between add and modify.
        /// </summary>
        protected override bool AddOrUpdate(bool addIt, out string message)
        {
            if (addIt)
                return ItemAddUpdate(addIt, 3.0, "ItemFixedAssetAddRq", "ItemFixedAssetAdd", "ItemFixedAssetAddRs", "ItemFixedAssetRet", out message);
            else
                return ItemAddUpdate(addIt, 3.0, "ItemFixedAssetModRq", "ItemFixedAssetMod", "ItemFixedAssetModRs", "ItemFixedAssetRet", out message);
        }

        /// <summary>
        /// Empty: no extra elements are appended to the add or modify request here.
        /// </summary>
        protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
        }

        /// <summary>
        /// Empty: no additional fields are read from the returned record here.
        /// </summary>
        protected override void TransferRest(XmlNode xnodeRet)
        {
        }

        public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
        {
            return base.ItemRow(dsItem, loop);
        }
        #endregion

        /// <summary>
        /// Assets are keyed by FullName, so an asset whose name is already in the list is logged
        /// and dropped. Any failure of the query itself is rethrown as a DALROTIXException.
        /// </summary>
        public SortedList<string, Asset> SortList(params Filter[] qryFilter)
        {
            SortedList<string, Asset> sortlist = new SortedList<string, Asset>();
            try
            {
                // Query picks the request version; a null result leaves the list empty.
                XmlNodeList itemList = Query(qryFilter);
                if (itemList != null)
                {
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        try
                        {
                            Asset item = new Asset(itemList[i], localSession);
                            sortlist.Add(item.FullName, item);
                        }
                        catch (Exception e)
                        {
                            // Per-node failures are logged so the remaining nodes still load. This
                            // includes the exception SortedList.Add throws for a repeated
                            // FullName.
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new DALROTIXException(this, 0, "Cannot create a sorted list of asset items: " + e.Message, e);
            }
            return sortlist;
        }

        /// <summary>
        /// Uses qbVersion2 unless the session reports Canada, in which case it uses qbVersion3. The
        /// versioned Query overload then builds and sends the request.
        /// </summary>
        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            XmlNodeList l;
            double ver = qbVersion2;
            if (localSession.IsCanada)
                ver = qbVersion3;
            l = Query(ver, inFilter);
            return l;
        }

    }
}
