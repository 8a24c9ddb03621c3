/*
 * Holds a subtotal item, which has no fields beyond the base Item. Query sets a minimum version of
 * 2.0, or 3.0 when IsCanada is set. List builds a SubTotal from each returned node through the
 * private XML constructor. AddOrUpdate selects the add or modify request names for ItemAddUpdate,
 * whose callback ItemAddUpdateRest appends only the description. NameList asks NameListQuery for
 * the Name element.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
/************************************************************
 * Class to hold details of a SubTotal Item
 * 
 * Functionality to enable Add, Edit 
 * 
 ************************************************************/
{
	public class SubTotal : Item {
        public SubTotal(Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.ISubTotal;
        }
		
        private SubTotal(XmlNode inData, Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.ISubTotal;

            this.TransferIn(inData);
        }

        public SubTotal(Item inItem) : base(inItem.CurrentSession) {
            this.TransferIn(inItem.Data);
        }

        public override string ClassName()
        {
            return "SubTotal";
        }

        protected override string QueryRequest()
        {
            return "ItemSubtotalQueryRq";
        }
        
		protected override string QueryResponse()
        {
            return "ItemSubtotalQueryRs";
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
        
		/// <summary>
		/// Requests the Name element through NameListQuery with a null second argument and the
		/// caller's filters. It has no IsCanada check, unlike SalesTaxGroup.
		/// </summary>
		public override String[] NameList(params Filter[] inFilter) {
			return this.NameListQuery("Name", null, inFilter);
        }
		
        protected override Item GetItem(XmlNode inData, Session localSession)
        {
            SubTotal inItem = new SubTotal(inData, localSession);
            return inItem;
        }

		/// <summary>
		/// Adding passes 2 and the Add request names; modifying passes 3 and the Mod request names,
		/// with ItemSubtotalRet expected back on both paths.
		/// </summary>
		protected override Boolean AddOrUpdate(Boolean addIt, out String message)
        {
		    if (addIt)
                return this.ItemAddUpdate(addIt, 2, "ItemSubtotalAddRq", "ItemSubtotalAdd", "ItemSubtotalAddRs", "ItemSubtotalRet", out message);
			else
                return this.ItemAddUpdate(addIt, 3, "ItemSubtotalModRq", "ItemSubtotalMod", "ItemSubtotalModRs", "ItemSubtotalRet", out message);
        }
        
		/// <summary>
		/// The description is the only subtotal-specific element in both add and modify requests.
		/// </summary>
		protected override void ItemAddUpdateRest(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
			localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", this.fldDescription);
        }
        
		/// <summary>
		/// No subtotal-specific nodes are read, so only the base class's handling applies.
		/// </summary>
		protected override void TransferRest(XmlNode xnodeRet) {
        }

		public override DALROTIX.DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIX.DALROTIXQuickItem dsItem, int loop) {
            DALROTIX.DALROTIXQuickItem.ItemDataRow row;
            row = base.ItemRow(dsItem, loop);

			return row;
        }
        
		/// <summary>
		/// Returns null when Query returns null. Nodes that throw during construction leave null
		/// slots, and any other failure is logged and rethrown as DALROTIXException code 2750.
		/// </summary>
		public SubTotal[] List(params Filter[] inFilter) {
            SubTotal[] outList;
            XmlNodeList xNodeList;

			try	{
                xNodeList = this.Query(inFilter);

				if (xNodeList == null) 
					return null;
				else {
					outList = new SubTotal[xNodeList.Count];
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
                            outList[loop] = new SubTotal(xNodeList[loop], localSession);
                        }
                        catch {}
					}
					return outList;
				}
            }
            catch (Exception ex)
			{
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2750, "Cannot create a list of SubTotal items", ex);
			}
		}

		/// <summary>
		/// The minimum version is 2.0, raised to 3.0 when the session reports IsCanada, and is
		/// passed to the base query.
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
