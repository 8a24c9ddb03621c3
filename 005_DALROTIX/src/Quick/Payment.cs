/*
 * Holds a payment item, which adds no fields of its own to the base Item. Reading goes through
 * Query, which uses a minimum version of 2.0, or 3.0 when IsCanada is set; List then builds each
 * Payment from a returned node with the private XML constructor. Writing goes through AddOrUpdate,
 * which selects the add or modify request names for ItemAddUpdate, and ItemAddUpdateRest
 * contributes only the description.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
/************************************************************
 * Class to hold details of a Payment Item
 * 
 * Functionality to enable Add, Edit 
 * 
 ************************************************************/
{
	public class Payment : Item {
        public Payment(Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.IPayment;
        }
		
        private Payment(XmlNode inData, Session inSession) : base(inSession)	{
            this.Clear();
            this.itemType = enObjectType.IPayment;

            this.TransferIn(inData);
        }

        public Payment(Item inItem) : base(inItem.CurrentSession) {
            this.TransferIn(inItem.Data);
        }

        public override string ClassName()
        {
            return "Payment";
        }

        /// <summary>
        /// Has no fields of its own to reset, so it defers entirely to base.Clear.
        /// </summary>
        protected override void Clear() {
            base.Clear();
        }

        protected override string QueryRequest()
        {
			return "ItemPaymentQueryRq";
        }
        
		protected override string QueryResponse()
        {
			return "ItemPaymentQueryRs";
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
            Payment inItem = new Payment(inData, localSession);
            return inItem;
        }

		protected override Boolean AddOrUpdate(Boolean addIt, out String message)
        {
		    if (addIt)
                return this.ItemAddUpdate(addIt, 2, "ItemPaymentAddRq", "ItemPaymentAdd", "ItemPaymentAddRs", "ItemPaymentRet", out message);
			else
                return this.ItemAddUpdate(addIt, 3, "ItemPaymentModRq", "ItemPaymentMod", "ItemPaymentModRs", "ItemPaymentRet", out message);
        }
        
		/// <summary>
		/// ItemDesc is the only payment-specific element; the base ItemAddUpdate builds the rest of
		/// the request around it.
		/// </summary>
		protected override void ItemAddUpdateRest(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
			localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", this.fldDescription);
        }
        
		/// <summary>
		/// Payment reads no extra node names, so every node not handled by the base class is
		/// ignored.
		/// </summary>
		protected override void TransferRest(XmlNode xnodeRet) {
        }

		public override DALROTIX.DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIX.DALROTIXQuickItem dsItem, int loop) {
            DALROTIX.DALROTIXQuickItem.ItemDataRow row;
            row = base.ItemRow(dsItem, loop);

			return row;
        }
        
		/// <summary>
		/// Returns null when Query returns null. Otherwise the array matches the node count, with a
		/// null slot for each node whose constructor throws. Any other failure is logged as
		/// critical and rethrown with code 2710.
		/// </summary>
		public Payment[] List(params Filter[] inFilter) {
            Payment[] outList;
            XmlNodeList xNodeList;

			try	{
                xNodeList = this.Query(inFilter);

				if (xNodeList == null) 
					return null;
				else {
					outList = new Payment[xNodeList.Count];
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
                            outList[loop] = new Payment(xNodeList[loop], localSession);
                        }
                        catch {}
					}
					return outList;
				}
            }
            catch (Exception ex)
			{
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2710, "Cannot create a list of Payment items", ex);
			}
		}

		/// <summary>
		/// Passes 2.0, or 3.0 when IsCanada is set, as the minimum version to the base query.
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
