/*
 * Represents an inventory item and turns it into query, add and modify requests for its session.
 * List and SortList both run the overridden Query, which picks the request version, and build one
 * Inventory per returned node through the private XML constructor. AddOrUpdate picks the add or
 * modify request names and version. ItemAddUpdateRest appends the inventory-specific fields to
 * that request.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using DALROTIX;

namespace DALROTIX.Quick
{
	public class Inventory : Item
	{
		#region Constructors

		/// <summary>
		/// Fields are cleared first and the inventory type set afterwards, so a new instance starts
		/// empty and ready to be filled and added.
		/// </summary>
		public Inventory(Session inSession) : base(inSession)	{
			Clear();
			itemType = enObjectType.itInventory;
		}

		/// <summary>
		/// This constructor does not call Clear; it sets itemType so items loaded from a query
		/// report the inventory type.
		/// </summary>
		private Inventory(XmlNode inData, Session inSession)
		: base(inSession) {
			TransferIn(inData);
			itemType = enObjectType.itInventory;
		}

		//	Construct from an item that may be of any type
		public Inventory(Item inItem) : base(inItem.CurrentSession) {
			// Copies the other item's Data through TransferIn and keeps that item's session.
			TransferIn(inItem.Data);
		}

		#endregion Constructors

		#region Support Routines

		public override string ClassName() {
			return "Inventory";
		}

		protected override void Clear() {
			base.Clear ();
		}

		protected override string QueryRequest() {
			return "ItemInventoryQueryRq";
		}

		protected override string QueryResponse() {
			return "ItemInventoryQueryRs";
		}

		public override enObjectType ObjectType() {
			return itemType;
		}

		protected override enObjectClass ObjectClass() {
			return enObjectClass.ocItem;
		}

		#endregion Support Routines

		#region Transfer routines

		/// <summary>
		/// Builds the result for one returned XML node through the private constructor, so it
		/// reports the inventory type.
		/// </summary>
		protected override Item GetItem(XmlNode inData, Session localSession) {
			Inventory retVal = new Inventory(inData, localSession);
			return retVal;
		}
		
		public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop) {
			DALROTIXQuickItem.ItemDataRow retVal = base.ItemRow (dsItem, loop);
			return retVal;
		}

		#endregion Transfer routines

		#region List routines

		/// <summary>
		/// Returns one slot per node from Query, or null when Query returns null. A node whose
		/// constructor throws is skipped without logging and leaves a null slot, so callers must
		/// check each element. Any other failure is logged as critical and rethrown as a
		/// DALROTIXException with code 2500.
		/// </summary>
		public Inventory[] List(params Filter[] inFilter) {
			try {
				Inventory[] returnItems;

				XmlNodeList xNodeList = Query(inFilter);
				if (xNodeList != null) {
					returnItems = new Inventory[xNodeList.Count];

					for (int loop = 0; loop < xNodeList.Count; loop++) {
						try {
							returnItems[loop] = new Inventory(xNodeList[loop], localSession);
						} catch {
						}
					}
					return returnItems;
				} else
					return null;
			} catch (Exception ex) {
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2500, "Cannot create a list of Inventory items", ex);
			}
		}

		/// <summary>
		/// Items are keyed by FullName, so the list comes back sorted by that name. Add throws on a
		/// duplicate or null key; that item is logged and left out, so two items with one FullName
		/// yield a single entry. An empty list, not null, is returned when Query gives nothing.
		/// </summary>
		public SortedList<string, Inventory> SortList(params Filter[] qryFilter) {
			SortedList<string, Inventory> retList = new SortedList<string,Inventory>();

			try {
				XmlNodeList nodeList = Query(qryFilter);
				if (nodeList != null) {
					for (int loop = 0; loop < nodeList.Count; loop++) {
						try {
							Inventory ic = new Inventory(nodeList[loop], localSession);
							retList.Add(ic.FullName, ic);
						} catch (Exception ex) {
							DALROTIXInfo.CurrentLogger.logError(ex.Message);
						}
					}
				}
			} catch (Exception ex) {
				throw new DALROTIXException(this, 0, "Cannot create a sorted list of Inventory items: " + ex.Message, ex);
			}
			return retList;
		}

		/// <summary>
		/// A Canadian session queries at 3.0 and every other session at 2.0.
		/// </summary>
		protected override XmlNodeList Query(params Filter[] inFilter) {
			double versionNo = 2.0;
			if (localSession.IsCanada)
				versionNo = 3.0;

			XmlNodeList xNodeList = base.Query(versionNo, inFilter);
			return xNodeList;
		}

		#endregion List routines

		#region AddUpdate routines

		/// <summary>
		/// Adding uses the ItemInventoryAdd names at version 2.0, and modifying uses the
		/// ItemInventoryMod names at 2.1.
		/// </summary>
		protected override bool AddOrUpdate(bool addIt, out string message) {
			if (addIt)
				return (ItemAddUpdate(addIt, 2.0, "ItemInventoryAddRq", "ItemInventoryAdd", "ItemInventoryAddRs", "ItemInventoryRet", out message));
			else
				return (ItemAddUpdate(addIt, 2.1, "ItemInventoryModRq", "ItemInventoryMod", "ItemInventoryModRs", "ItemInventoryRet", out message));
		}

		/// <summary>
		/// Elements are appended in call order, so moving a call moves that element within the
		/// request. ManufacturerPartNumber and UnitOfMeasureSetRef are sent only when the session
		/// supports version 7.0 or later. Prices and the reorder point pass through CCRQConvert
		/// first.
		/// </summary>
		protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
		{
			localSession.AppendRequest(xdocRequest, xelmRequest, "ParentRef", fldParent);
			if (localSession.SupportedVersionNo >= 7.0) {
				localSession.AppendRequest(xdocRequest, xelmRequest, "ManufacturerPartNumber", fldManufacturerPartNumber);
			}
			if (localSession.SupportedVersionNo >= 7.0) {
				localSession.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", fldUnitOfMeasureRef);
			}
			localSession.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", fldSalesTaxCode);
			localSession.AppendRequest(xdocRequest, xelmRequest, "SalesDesc", fldDescription);
			localSession.AppendRequest(xdocRequest, xelmRequest, "SalesPrice", CCRQConvert.Price(fldSalesPrice));
			// IncomeAccountRef goes on every add, but on a modify only from 7.0 onward. For
			// example, a modify against a 6.0 session omits it.
			if (addIt || localSession.SupportedVersionNo >= 7.0) {
				localSession.AppendRequest(xdocRequest, xelmRequest, "IncomeAccountRef", fldIncomeAccount);
			}
			localSession.AppendRequest(xdocRequest, xelmRequest, "PurchaseDesc", fldPurchaseDescription);
			localSession.AppendRequest(xdocRequest, xelmRequest, "PurchaseCost", CCRQConvert.Price(fldPurchaseCost));
			localSession.AppendRequest(xdocRequest, xelmRequest, "COGSAccountRef", fldCOGSAccount);
			localSession.AppendRequest(xdocRequest, xelmRequest, "PrefVendorRef", fldPreferredVendorRef);
			localSession.AppendRequest(xdocRequest, xelmRequest, "AssetAccountRef", fldAssetAccount);
			localSession.AppendRequest(xdocRequest, xelmRequest, "ReorderPoint", CCRQConvert.Quantity(fldReorderBuildPoint));
		}

		protected override void TransferRest(XmlNode xnodeRet)
		{
		}
		#endregion
	}
}
