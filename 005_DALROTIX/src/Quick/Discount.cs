/*
 * Holds a discount item and moves it between this object and the session's XML requests and
 * responses. Query sets a minimum version of 2.0, or 3.0 when the session reports IsCanada, and
 * hands it to the base query. List and SortList turn each returned node into a Discount through
 * the private XML constructor, which clears the fields, sets the item type and then reads the node
 * through TransferIn, which passes node names to TransferRest. AddOrUpdate picks the add or modify
 * request names for ItemAddUpdate, which calls back into ItemAddUpdateRest for the
 * discount-specific elements. The discount is an amount or a percent, and the property set last
 * decides which one is sent.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
/************************************************************
 * Class to hold details of a Discount Item
 * 
 * Functionality to enable Add, Edit and List
 * 
 ************************************************************/
{
	public class Discount : Item
	{
        /// <summary>
        /// The amount and the percent are used as alternatives: each property setter zeroes the
        /// other field, so at most one of them is non-zero after a set.
        /// </summary>
        double fldDiscountRate;
        double fldDiscountRatePercent;

        public Discount(Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.IDiscount;
        }

        private Discount(XmlNode inData, Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.IDiscount;

            this.TransferIn(inData);
        }

        public Discount(Item inItem) : base(inItem.CurrentSession) {
            this.TransferIn(inItem.Data);
        }

        public override string ClassName()
        {
            return "Discount";
        }
        
        /// <summary>
        /// Setting an amount also switches rateType to the amount mode. For example, setting 5.0
        /// here after DiscountRatePercent was 10 leaves the rate at 5.0, the percent at 0.0 and
        /// rateType at DALROTIXAmount.
        /// </summary>
        public double DiscountRate
        {
            get { return fldDiscountRate; }
            set {
                this.rateType        = enOrderRate.DALROTIXAmount;

                fldDiscountRate        = value;
                fldDiscountRatePercent = 0.0;
            }
        }

        /// <summary>
        /// Mirror of DiscountRate: setting the percent switches rateType to the percent mode and
        /// zeroes the amount, so the next add or modify sends only DiscountRatePercent.
        /// </summary>
        public double DiscountRatePercent
        {
            get { return fldDiscountRatePercent; }
            set {
                this.rateType          = enOrderRate.DALROTIXPercent;

                fldDiscountRatePercent = value;
                fldDiscountRate        = 0.0;
            }
        }

        /// <summary>
        /// Resets both rate fields before base.Clear resets the shared item fields. It does not
        /// touch rateType, which only the two rate setters change here.
        /// </summary>
        protected override void Clear() {
            this.fldDiscountRatePercent = 0.0;
            this.fldDiscountRate        = 0.0;

            base.Clear();
        }

        protected override String QueryRequest()
		{
			return "ItemDiscountQueryRq";
		}
        
		protected override string QueryResponse()
		{
			return "ItemDiscountQueryRs";
		} 	
		
		public override enObjectType ObjectType()
        {
            return itemType;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.cItem;
        }
        
		/// <summary>
		/// Fields are loaded through the public setters rather than the backing fields, so reading
		/// a rate also sets rateType. If a node carries both DiscountRate and DiscountRatePercent,
		/// the one processed last decides the mode and zeroes the other.
		/// </summary>
		protected override void TransferRest(XmlNode xnodeRet) {

			if (xnodeRet.Name.Equals("AccountRef"))
				this.fldIncomeAccount = new FullNameListID(xnodeRet);
			else if (xnodeRet.Name.Equals("DiscountRate"))
				this.DiscountRate        = BaseFileObject.xmlToDouble(xnodeRet.InnerText);
			else if (xnodeRet.Name.Equals("DiscountRatePercent"))
                this.DiscountRatePercent = BaseFileObject.xmlToDouble(xnodeRet.InnerText);
        }

		protected override Item GetItem(XmlNode inData, Session localSession)
        {
            Discount inItem = new Discount(inData, localSession);
            return inItem;
        }

		/// <summary>
		/// Adding passes 2 and the Add request names; modifying passes 3 and the Mod request names.
		/// Both paths expect an ItemDiscountRet element in the response.
		/// </summary>
		protected override Boolean AddOrUpdate(Boolean addIt, out String message)
        {
		    if (addIt)
                return this.ItemAddUpdate(addIt, 2, "ItemDiscountAddRq", "ItemDiscountAdd", "ItemDiscountAddRs", "ItemDiscountRet", out message);
			else
                return this.ItemAddUpdate(addIt, 3, "ItemDiscountModRq", "ItemDiscountMod", "ItemDiscountModRs", "ItemDiscountRet", out message);
        }
        
		protected override void ItemAddUpdateRest(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            localSession.AppendRequest(xdocRequest, xelmRequest, "ParentRef", this.fldParent);
            localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", this.fldDescription);
            localSession.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", this.fldSalesTaxCode);

            // Only one rate element is written, chosen by rateType. The value left behind by the
            // last setter call or the last rate read from XML decides which.
            if (RateType == enOrderRate.DALROTIXPercent)
                localSession.AppendRequest(xdocRequest, xelmRequest, "DiscountRatePercent", this.fldDiscountRatePercent);
            else
                localSession.AppendRequest(xdocRequest, xelmRequest, "DiscountRate", this.fldDiscountRate);

			// AccountRef is always included when adding. On a modify it is included only when the
			// session's SupportedVersionNo is at least 7.
			if (addIt || localSession.SupportedVersionNo >= 7)
				localSession.AppendRequest(xdocRequest, xelmRequest, "AccountRef", this.fldIncomeAccount);
		}

		/// <summary>
		/// Adds nothing of its own: the row is exactly the one base.ItemRow builds for this item.
		/// </summary>
		public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop) {
			DALROTIXQuickItem.ItemDataRow row;
            row = base.ItemRow(dsItem, loop);

            return row;
        }
        
		/// <summary>
		/// Returns null when Query returns null. Otherwise the array has one slot per returned
		/// node, and a node whose constructor throws leaves its slot null, so callers must check
		/// each entry. Any other failure is logged as critical and rethrown as DALROTIXException
		/// code 2300.
		/// </summary>
		public Discount[] List(params Filter[] inFilter) {
            Discount[] outList;
            XmlNodeList xNodeList;

			try	{
                xNodeList = this.Query(inFilter);

				if (xNodeList == null) 
					return null;
				else {
					outList = new Discount[xNodeList.Count];
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
                            outList[loop] = new Discount(xNodeList[loop], localSession);
                        }
                        catch {}
					}
					return outList;
				}
            }
            catch (Exception ex)
			{
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
                throw new DALROTIXException(this, 2300, "Cannot create a list of Discount items", ex);
			}
		}

		/// <summary>
		/// Unlike List, this never returns null: with no query result it returns an empty list.
		/// Items are keyed and ordered by FullName.
		/// </summary>
		public System.Collections.Generic.SortedList<string, Discount> SortList(params Filter[] qryFilter)
		{
            System.Collections.Generic.SortedList<string, Discount> outList = new System.Collections.Generic.SortedList<string, Discount>();

			try	{
                XmlNodeList xNodeList = this.Query(qryFilter);

				if (xNodeList != null)
				{
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
							Discount inItem = new Discount(xNodeList[loop], localSession);
							// SortedList.Add throws on a duplicate or null key, and the catch
							// below logs it and skips the item. So when two discounts share a
							// FullName, only the first one kept is in the result.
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
				throw new DALROTIXException(this, 0, "Cannot create a sorted list of Discount items: " + ex.Message, ex);
			}

			return outList;
		}

		/// <summary>
		/// The chosen minimum version goes to the base query, so with IsCanada the query is made at
		/// 3.0 instead of 2.0.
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
