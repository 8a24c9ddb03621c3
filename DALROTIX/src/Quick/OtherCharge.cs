/*
 * Represents an other-charge item and builds its query, add and modify requests. Query picks the
 * version, List and SortList turn each returned node into an OtherCharge, and AddOrUpdate picks
 * the request names and version. ItemAddUpdateRest writes the charge's sales and purchase data
 * under one of two wrapper elements, chosen by ItemUsedOrPurchased. Inside the single
 * SalesOrPurchaseMod wrapper, the rate type then decides whether a percent or a price is sent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using DALROTIX;

namespace DALROTIX.Quick
{
	public class OtherCharge : Item
	{
		#region Constructors

		public OtherCharge(Session inSession) : base(inSession)	{
			Clear();
			itemType = enObjectType.itOtherCharge;
		}

		/// <summary>
		/// Sets the type and clears the fields before TransferIn fills them from the node.
		/// </summary>
		private OtherCharge(XmlNode inData, Session inSession)
			: base(inSession) {
			itemType = enObjectType.itOtherCharge;
			Clear();
			TransferIn(inData);
		}

		//	Construct from an item that may be of any type
		public OtherCharge(Item inItem) : base(inItem.CurrentSession) {
			TransferIn(inItem.Data);
		}

		#endregion Constructors

		#region Support Routines

		public override string ClassName() {
			return "OtherCharge";
		}

		protected override void Clear() {
			base.Clear ();
		}

		protected override string QueryRequest() {
			return "ItemOtherChargeQueryRq";
		}

		protected override string QueryResponse() {
			return "ItemOtherChargeQueryRs";
		}

		public override enObjectType ObjectType() {
			return itemType;
		}

		protected override enObjectClass ObjectClass() {
			return enObjectClass.ocItem;
		}

		#endregion Support Routines

		#region Transfer routines

		protected override Item GetItem(XmlNode inData, Session localSession) {
			return new OtherCharge(inData, localSession);
		}

		/// <summary>
		/// Adds use version 2.0 and modifies use 3.0, each with the ItemOtherCharge request names.
		/// </summary>
		protected override bool AddOrUpdate(bool addIt, out string message) {
			if (addIt)
				return (ItemAddUpdate(addIt, 2.0, "ItemOtherChargeAddRq", "ItemOtherChargeAdd", "ItemOtherChargeAddRs", "ItemOtherChargeRet", out message));
			else
				return (ItemAddUpdate(addIt, 3.0, "ItemOtherChargeModRq", "ItemOtherChargeMod", "ItemOtherChargeModRs", "ItemOtherChargeRet", out message));
		}

		#region ItemAddUpdate support routines

		/// <summary>
		/// ParentRef and SalesTaxCodeRef go directly under the request element. The remaining
		/// fields go under a child wrapper appended right after them.
		/// </summary>
		protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest) {
			Session.AppendRequest(xdocRequest, xelmRequest, "ParentRef", fldParent);
			Session.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", fldSalesTaxCode);
			// When ItemUsedOrPurchased is true, SalesAndPurchaseMod carries separate sales and
			// purchase descriptions, prices and accounts. Otherwise SalesOrPurchaseMod carries one
			// description, one price or percent, and one account.
			if (ItemUsedOrPurchased) {
				XmlElement xelmED = xdocRequest.CreateElement("SalesAndPurchaseMod");
				xelmRequest.AppendChild(xelmED);
				localSession.AppendRequest(xdocRequest, xelmED, "SalesDesc", fldDescription);
				localSession.AppendRequest(xdocRequest, xelmED, "SalesPrice", CCRQConvert.Price(fldSalesPrice));
				// The income account is written on every add, but on a modify only when the
				// session supports qbVersion7 or later. The expense account below follows the same
				// rule.
				if (addIt || localSession.SupportedVersionNo >= qbVersion7) {
					Session.AppendRequest(xdocRequest, xelmED, "IncomeAccountRef", fldIncomeAccount);
				}
				localSession.AppendRequest(xdocRequest, xelmED, "PurchaseDesc", fldPurchaseDescription);
				localSession.AppendRequest(xdocRequest, xelmED, "PurchaseCost", CCRQConvert.Price(fldPurchaseCost));
				if (addIt || localSession.SupportedVersionNo >= qbVersion7) {
					Session.AppendRequest(xdocRequest, xelmED, "ExpenseAccountRef", fldExpenseAccount);
				}
				Session.AppendRequest(xdocRequest, xelmED, "PrefVendorRef", fldPreferredVendorRef);
			} else {
				XmlElement xelmSO = xdocRequest.CreateElement("SalesOrPurchaseMod");
				xelmRequest.AppendChild(xelmSO);
				localSession.AppendRequest(xdocRequest, xelmSO, "Desc", fldDescription);
				// A percent rate sends fldSalesPricePercent as PricePercent through
				// CCRQConvert.Percent. Any other rate type sends fldSalesPrice as Price, so the
				// request carries only one of the two.
				if (rateType == enOrderRate.ortPercent)
					localSession.AppendRequest(xdocRequest, xelmSO, "PricePercent", CCRQConvert.Percent(fldSalesPricePercent));
				else
					localSession.AppendRequest(xdocRequest, xelmSO, "Price", CCRQConvert.Price(fldSalesPrice));
				// On a modify below qbVersion7, the charge's account is left out of the request.
				if (addIt || localSession.SupportedVersionNo >= qbVersion7) {
					Session.AppendRequest(xdocRequest, xelmSO, "AccountRef", fldIncomeAccount);
				}
			}
		}

		#endregion ItemAddUpdate support routines

		protected override void TransferRest(XmlNode xnodeRet) {
		}

		public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop) {
			return base.ItemRow (dsItem, loop);
		}

		#endregion Transfer routines

		#region List routines

		/// <summary>
		/// Follows the same shape as the other List methods: it returns null when Query returns
		/// null, leaves a null slot for each node that fails to build, and throws with code 2700 on
		/// any other failure.
		/// </summary>
		public OtherCharge[] List(params Filter[] inFilter) {
			try {
				OtherCharge[] returnItems;

				XmlNodeList xNodeList = Query(inFilter);
				if (xNodeList != null) {
					returnItems = new OtherCharge[xNodeList.Count];

					for (int loop = 0; loop < xNodeList.Count; loop++) {
						try {
							returnItems[loop] = new OtherCharge(xNodeList[loop], localSession);
						} catch {
						}
					}
					return returnItems;
				} else
					return null;
			} catch (Exception ex) {
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2700, "Cannot create a list of Other Charge items", ex);
			}
		}

		/// <summary>
		/// Items are keyed by FullName. A duplicate or null name makes Add throw; the error is
		/// logged and that item dropped. An empty list is returned when nothing comes back.
		/// </summary>
		public SortedList<string, OtherCharge> SortList(params Filter[] qryFilter) {
			SortedList<string, OtherCharge> retList = new SortedList<string,OtherCharge>();

			try {
				XmlNodeList nodeList = Query(qryFilter);
				if (nodeList != null) {
					for (int loop = 0; loop < nodeList.Count; loop++) {
						try {
							OtherCharge ic = new OtherCharge(nodeList[loop], localSession);
							retList.Add(ic.FullName, ic);
						} catch (Exception ex) {
							DALROTIXInfo.CurrentLogger.logError(ex.Message);
						}
					}
				}
			} catch (Exception ex) {
				throw new DALROTIXException(this, 0, "Cannot create a sorted list of OtherCharge items: " + ex.Message, ex);
			}
			return retList;
		}

		/// <summary>
		/// Queries at qbVersion2, or at qbVersion3 for a Canadian session.
		/// </summary>
		protected override XmlNodeList Query(params Filter[] inFilter) {
			double versionNo = qbVersion2;
			if (localSession.IsCanada)
				versionNo = qbVersion3;

			return base.Query(versionNo, inFilter);
		}

		#endregion List routines
	}
}
