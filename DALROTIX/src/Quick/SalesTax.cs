/*
 * Represents a sales tax item and builds its query, add and modify requests, with the item
 * description as its only type-specific field. A Canadian session turns the add, update and list
 * operations into no-ops. AddOrUpdate reports success with an empty message without sending
 * anything, and List, Query and NameList return null.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using DALROTIX;

namespace DALROTIX.Quick
{
	public class SalesTax : Item
	{
		#region Constructors

		public SalesTax(Session inSession) : base(inSession)	{
			Clear();
			itemType = enObjectType.itSalesTax;
		}

		/// <summary>
		/// Clears the fields, sets the sales tax type, then fills the fields from the node.
		/// </summary>
		private SalesTax(XmlNode inData, Session inSession) : base(inSession) {
			Clear();
			itemType = enObjectType.itSalesTax;
			TransferIn(inData);
		}

		//	Construct from an item that may be of any type
		public SalesTax(Item inItem) : base(inItem.CurrentSession) {
			TransferIn(inItem.Data);
		}

		#endregion Constructors

		#region Support Routines

		public override string ClassName() {
			return "SalesTax";
		}

		protected override string QueryRequest() {
			return "ItemSalesTaxQueryRq";
		}

		protected override string QueryResponse()
		{
			return "ItemSalesTaxQueryRs";
		}

		public override enObjectType ObjectType()
		{
			return itemType;
		}

		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.ocItem;
		}

		protected override void Clear()
		{
			base.Clear ();
		}

		#endregion Support Routines

		#region Transfer routines

		protected override Item GetItem(XmlNode inData, Session localSession) {
			return new SalesTax(inData, localSession);
		}

		protected override bool AddOrUpdate(bool addIt, out string message) {
			// A Canadian session skips the request and reports success, so callers see no error
			// even though nothing was added or changed.
			if (localSession.IsCanada) {
				message = "";
				return true;
			}
			
			// Adds use version 2.0 and modifies use 3.0, each with the ItemSalesTax request names.
			if (addIt)
				return (ItemAddUpdate(addIt, 2.0, "ItemSalesTaxAddRq", "ItemSalesTaxAdd", "ItemSalesTaxAddRs", "ItemSalesTaxRet", out message));
			else
				return (ItemAddUpdate(addIt, 3.0, "ItemSalesTaxModRq", "ItemSalesTaxMod", "ItemSalesTaxModRs", "ItemSalesTaxRet", out message));
		}

		#region ItemAddUpdate support routines

		protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest) {
			localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", fldDescription);
		}

		#endregion ItemAddUpdate support routines

		protected override void TransferRest(XmlNode xnodeRet) {
		}

		#endregion Transfer routines

		#region List routines

		/// <summary>
		/// Returns null for a Canadian session before any query is made. Otherwise it follows the
		/// same pattern as the other List methods, throwing with code 2720 on failure.
		/// </summary>
		public SalesTax[] List(params Filter[] inFilter) {
			if (localSession.IsCanada)
				return null;

			try {
				SalesTax[] returnItems;

				XmlNodeList xNodeList = Query(inFilter);
				if (xNodeList != null) {
					returnItems = new SalesTax[xNodeList.Count];

					for (int loop = 0; loop < xNodeList.Count; loop++) {
						try {
							returnItems[loop] = new SalesTax(xNodeList[loop], localSession);
						} catch {
						}
					}
					return returnItems;
				} else
					return null;
			} catch (Exception ex) {
				DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2720, "Cannot create a list of SalesTax items", ex);
			}
		}

		/// <summary>
		/// Returns null for a Canadian session; every other session queries at qbVersion2.
		/// </summary>
		protected override XmlNodeList Query(params Filter[] inFilter) {
			double versionNo = qbVersion2;
			if (localSession.IsCanada)
				return null;

			return base.Query(versionNo, inFilter);
		}

		/// <summary>
		/// Returns null for a Canadian session; otherwise it passes "Name" and the filters to
		/// NameListQuery.
		/// </summary>
		public override string[] NameList(params Filter[] inFilter) {
			if (localSession.IsCanada)
				return null;

			return NameListQuery("Name", null, inFilter);
		}
		#endregion List routines
	}
}
