/*
 * Holds a sales tax group item, and every public path checks the session's IsCanada flag first.
 * When that flag is set, AddOrUpdate reports success without sending a request, and List, Query
 * and NameList all return null. Otherwise AddOrUpdate uses ItemAddUpdate with the add or modify
 * request names, and List builds one SalesTaxGroup per node from a query at minimum version 2.0.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
/************************************************************
 * Class to hold details of a SalesTaxGroup Item
 * 
 * Functionality to enable Add, Edit and List
 * 
 * NOTE this Object is not available in the Canadian Version
 * 
 ************************************************************/
{
	public class SalesTaxGroup : Item
	{
        public SalesTaxGroup(Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.ISalesTaxGroup;
        }

		private SalesTaxGroup(XmlNode inData, Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.ISalesTaxGroup;

            this.TransferIn(inData);
        }

        public SalesTaxGroup(Item inItem) : base(inItem.CurrentSession) {
            this.TransferIn(inItem.Data);
        }

        public override string ClassName()
        {
            return "SalesTaxGroup";
        }

        protected override void Clear() {
            base.Clear();
        }

        protected override String QueryRequest()
        {
			return "ItemSalesTaxGroupQueryRq";
        }
        
		protected override string QueryResponse()
        {
			return "ItemSalesTaxGroupQueryRs";
        }
		
		public override enObjectType ObjectType()
        {
            return itemType;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.cItem;
        }
        
        protected override Item GetItem(XmlNode inData, Session localSession)
        {
            SalesTaxGroup inItem = new SalesTaxGroup(inData, localSession);
            return inItem;
        }

		/// <summary>
		/// With IsCanada set, this returns true with an empty message, so callers see a successful
		/// save even though no request is built or sent.
		/// </summary>
		protected override Boolean AddOrUpdate(Boolean addIt, out String message)
        {
			if (localSession.IsCanada) {
                message = "";
                return true;
            }

			if (addIt)
				return this.ItemAddUpdate(addIt, 2, "ItemSalesTaxGroupAddRq", "ItemSalesTaxGroupAdd", "ItemSalesTaxGroupAddRs", "ItemSalesTaxGroupRet", out message);
			else
                return this.ItemAddUpdate(addIt, 3, "ItemSalesTaxGroupModRq", "ItemSalesTaxGroupMod", "ItemSalesTaxGroupModRs", "ItemSalesTaxGroupRet", out message);
        }
        
		protected override void ItemAddUpdateRest(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
			localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", this.fldDescription);
        }
        
		protected override void TransferRest(XmlNode xnodeRet) {
        }

		/// <summary>
		/// The early return gives null both for IsCanada and for an empty query result, so callers
		/// cannot tell the two apart from the return value.
		/// </summary>
		public SalesTaxGroup[] List(params Filter[] inFilter) {
            SalesTaxGroup[] outList;
            XmlNodeList xNodeList;

			if (localSession.IsCanada) return null;

			try	{
                xNodeList = this.Query(inFilter);

				if (xNodeList == null) 
					return null;
				else {
					outList = new SalesTaxGroup[xNodeList.Count];
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
                            // A node whose constructor throws leaves this slot null rather than
                            // stopping the loop.
                            outList[loop] = new SalesTaxGroup(xNodeList[loop], localSession);
                        }
                        catch {}
					}
					return outList;
				}
            }
            catch (Exception ex)
			{
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2730, "Cannot create a list of SalesTaxGroup items", ex);
			}
		}

		/// <summary>
		/// Returns null for IsCanada before reaching the base query, so List and any base-class
		/// caller get null in that case.
		/// </summary>
		protected override XmlNodeList Query(params Filter[] inFilter) {
			double minVersion = 2.0;

			if (localSession.IsCanada) return null;

			XmlNodeList outList = base.Query(minVersion, inFilter);
			return outList;
		}

		/// <summary>
		/// Returns null for IsCanada. Otherwise it asks NameListQuery for the Name element, with
		/// null as its second argument.
		/// </summary>
		public override String[] NameList(params Filter[] inFilter) {
			if (localSession.IsCanada) return null;

			return this.NameListQuery("Name", null, inFilter);
        }
	}
}
