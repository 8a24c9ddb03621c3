using System;
using System.Xml;

namespace DALROTIX.Quick
{
    /// <summary>
    /// Class for the ItemSalesTaxGroup
    /// </summary>
    public class SalesTaxGroup : Item
    {

        public SalesTaxGroup(Session inSession)
            : base(inSession)
        {
            Clear();
            ItemType = enObjectType.SalesTaxGroup;
        }

        private SalesTaxGroup(XmlNode inData, Session inSession)
            : base(inSession)
        {
            Clear();
            ItemType = enObjectType.SalesTaxGroup;
            TransferIn(inData);
        }

        /// <summary>
        /// Builds from an existing item's node without calling Clear, so it relies on TransferIn to
        /// reset fields.
        /// </summary>
        public SalesTaxGroup(Item inItem)
            : base(inItem.CurrentSession)
        {
            TransferIn(inItem.Data);
        }


        public override string ClassName()
        {
            return "SalesTaxGroup";
        }
        protected override void Clear()
        {
            base.Clear();
            // nothing else
        }
        protected override string QueryRequest()
        {
            return "ItemSalesTaxGroupQueryRq";
        }

        protected override string QueryResponse()
        {
            return "ItemSalesTaxGroupQueryRs";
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
        /// Factory used by the base item code so query results become SalesTaxGroup objects.
        /// </summary>
        protected override Item GetItem(XmlNode inData, Session localSession)
        {
            return new SalesTaxGroup(inData, localSession);
        }

        protected override bool AddOrUpdate(bool addIt, out string message)
        {
            // In Canadian sessions add and update report success with an empty message and send
            // nothing.
            if (localSession.IsCanada)
            {
                // skip this, as of 2018 DALROTIX leaves Tax tables alone
                message = "";
                return true;
            }
            else
            {
                if (addIt)
                {
                    // Add uses request version 2 and update uses version 3; both read the result
                    // from ItemSalesTaxGroupRet.
                    return ItemAddUpdate(addIt, 2, "ItemSalesTaxGroupAddRq", "ItemSalesTaxGroupAdd", "ItemSalesTaxGroupAddRs", "ItemSalesTaxGroupRet", out message);
                }
                else
                {
                    return ItemAddUpdate(addIt, 3, "ItemSalesTaxGroupModRq", "ItemSalesTaxGroupMod", "ItemSalesTaxGroupModRs", "ItemSalesTaxGroupRet", out message);
                }
            }
        }

        protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            // Only the description is sent beyond what the base item request adds.
            localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", Description);
        }

        protected override void TransferRest(XmlNode xnodeRet)
        {

        }


        protected override XmlNodeList Query(params Filter[] inFilter)
        {
            // Queries need request version 2 or later.
            double useVersion = qbVersion2;

            if (localSession.IsCanada)
            {
                // skip this, as of 2018 DALROTIX leaves Tax tables alone
                return null;
            }
            else
            {
                return Query(useVersion, inFilter);
            }
        }
        /// <summary>
        /// Like the base class NameList, the array returned will have the full names
        /// that match the filter and sorted alphabetically.
        /// Type any wildcard code after the FullName filter. e.g.:"DALROTIX%" to get all
        /// names starting with the letters "DALROTIX"
        /// </summary>
        public override string[] NameList(params Filter[] inFilter)
        {
            if (localSession.IsCanada)
            {
                // skip this, as of 2018 DALROTIX leaves Tax tables alone
                return null;
            }
            else
            {
                // Tax groups are top-level, so the short Name is used rather than FullName.
                return NameListQuery("Name", null, inFilter);
            }
        }
    }
}
