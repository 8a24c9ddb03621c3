/*
 * Represents a group item whose lines list component items with quantities and units. TransferRest
 * reads IsPrintItemsInGroup and each ItemGroupLine from a query response into PrintItemsInGroup
 * and GroupComponents, and ItemAddUpdateRest writes the same data back as one ItemGroupLine
 * element per component when adding or modifying. Clear resets both properties, so a fresh load
 * starts with an empty component list. SortList queries groups and indexes them by full name.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace DALROTIX.Quick
{
	/// <summary>
	/// A group item
	/// </summary>
	public class Group : Item
	{

		// Element<ListID> [IDTYPE] 0..1
		// Element<TimeCreated> [DATETIMETYPE] 0..1
		// Element<TimeModifed> [DATETIMETYPE] 0..1
		// Element<EditSequence> [STRTYPE] 0..1
		// Element<Name> [STRTYPE] 0..1
		// Element<IsActive> [BOOLTYPE] 0..1
		// Aggregate<ParentRef> 0..1
		// Element<ManufacturerPartNumber> [STRTYPE] 0..1
		// Aggregate<UnitOfMeasureSetRef> [IDTYPE] 0..1
		// Element<IsTaxIncluded> [BOOLTYPE] 0..1
		// Aggregate<SalesTaxCodeRef> 0..1
		// Element<SalesDesc> [STRTYPE] 0..1
		// Element<SalesPrice> [PRICETYPE] 0..1
		// Element<IncomeAccountRef> 0..1
		// Element<PurchaseDesc> [STRTYPE] 0..1
		// Element<PurchaseCost> [PRICETYPE] 0..1
		// Element<COGSAccountRef> 0..1
		// Element<PrefVendorRef> 0..1
		// Element<AssetAccountRef> 0..1
		// Element<ReorderPoint> [QUANTYPE] 0..1
		// Element<TaxVendorRef> 0..1
		// Element<ClassRef> 0..1
		// Element<BuildPoint> [QUANTYPE] 0..1
		// Aggregate<DataExt> 0..*
		// Element<IsPrintItemsInGroup> [BOOLTYPE] 0..1
		// Element<ItemGroupLine> 1..* List of components
		// Aggregate<ItemRef> [FQSTRTYPE] 0..1
		// Element<Quantity> [QUANTYPE] 0..1
		// One of UnitOfMeasure [STRTYPE] 0..1 or UnitOfMeasureSetRef [IDTYPE]; UnitOfMeasureSetRef supports UnitOfMeasureSet group

		/// <inheritdoc />
		public Group(Session inSession) : base(inSession)
		{
			// Clear runs first, so a blank group starts with PrintItemsInGroup true and an empty
			// component list.
			Clear();
			ItemType = enObjectType.Group;
		}
		private Group(XmlNode inData, Session inSession) : base(inSession)
		{
			this.Clear();
			ItemType = enObjectType.Group;
			// Clear creates the empty GroupComponents list that TransferRest appends to while the
			// XML is read.
			this.TransferIn(inData);
		}
		public Group(Item inItem) : base(inItem.CurrentSession)
		{
			// Rebuilds a group from another item's raw XML on that item's session.
			TransferIn(inItem.Data);
		}

		/// <summary>
		/// List printable or print only group item
		/// </summary>
		public bool PrintItemsInGroup { get; set; }
		/// <summary>
		/// The Group Lines are the items that comprise the group items
		/// </summary>
		public List<GroupDetail> GroupComponents { get; set; }


		/// <inheritdoc />
		public override string ClassName()
		{
			return "Group";
		}

		/// <inheritdoc />
		public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
		{
			return base.ItemRow(dsItem, loop);
		}

		#region BaseFileObjectImplementation
		#region AbstractImplementation
		/// <inheritdoc />
		protected override void Clear()
		{
			PrintItemsInGroup = true;
			// A new list on each Clear keeps lines from an earlier load from carrying over.
			GroupComponents = new List<GroupDetail>();
			base.Clear();
		}
		/// <inheritdoc />
		protected override string QueryRequest()
		{
			return "ItemGroupQueryRq";
		}
		/// <inheritdoc />
		protected override string QueryResponse()
		{
			return "ItemGroupQueryRs";
		}
		/// <inheritdoc />
		public override enObjectType ObjectType()
		{
			return ItemType;
		}
		#endregion
		#region CustomImplementation
		/// <inheritdoc />
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.List;
		}
		/// <inheritdoc />
		protected override Item GetItem(XmlNode inData, Session localSession)
		{
			return new Group(inData, localSession);
		}
		/// <inheritdoc />
		protected override bool AddOrUpdate(bool addIt, out string message)
		{
			// Adding uses request version 2.0 with ItemGroupAdd elements; modifying uses 3.0 with
			// ItemGroupMod; both read the result from ItemGroupRet.
			if ( addIt )
				return ItemAddUpdate(addIt, 2.0, "ItemGroupAddRq", "ItemGroupAdd", "ItemGroupAddRs", "ItemGroupRet", out message);
			else
				return ItemAddUpdate(addIt, 3.0, "ItemGroupModRq", "ItemGroupMod", "ItemGroupModRs", "ItemGroupRet", out message);
		}
		/// <inheritdoc />
		protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
		{
			localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", this.Description);
			// UnitOfMeasureSetRef is sent only when the session supports qbVersion7 or later;
			// older sessions omit it.
			if (localSession.SupportedVersionNo >= qbVersion7)
				Session.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", this.fldUnitOfMeasureRef);

			Session.AppendRequest(xdocRequest, xelmRequest, "IsPrintItemsInGroup", PrintItemsInGroup);
			// Each GroupDetail becomes its own ItemGroupLine element holding the item reference,
			// quantity and unit of measure, in list order.
			foreach (GroupDetail det in GroupComponents)
			{
				var xnodeLines = xdocRequest.CreateElement("ItemGroupLine");
				xelmRequest.AppendChild(xnodeLines);
				Session.AppendRequest(xdocRequest, xnodeLines, "ItemRef", det.ItemRef);
				Session.AppendRequest(xdocRequest, xnodeLines, "Quantity", det.Quantity);
				localSession.AppendRequest(xdocRequest, xnodeLines, "UnitOfMeasure", det.UnitOfMeasure);
			}
		}
		/// <inheritdoc />
		protected override void TransferRest(XmlNode xnodeRet)
		{
			// Called per child element: the print flag is handled and returns at once, and any
			// name other than ItemGroupLine is ignored here.
			if ( xnodeRet.Name.Equals("IsPrintItemsInGroup") ) { PrintItemsInGroup = xmlToBool(xnodeRet.InnerText); return;}
			if (xnodeRet.Name.Equals("ItemGroupLine"))
			{
				// An ItemGroupLine with no children adds nothing; otherwise one GroupDetail is
				// appended, and an ItemRef, Quantity or UnitOfMeasure child missing from the XML
				// leaves that property at its GroupDetail default.
				if (xnodeRet.HasChildNodes)
				{
					var det = new GroupDetail();
					foreach (XmlNode nodx in xnodeRet)
					{
						if (nodx.Name.Equals("ItemRef"))
						{
							det.ItemRef = new FullNameListID(nodx);
						}
						else if (nodx.Name.Equals("Quantity"))
						{
							det.Quantity = xmlToDouble(nodx.InnerText);
						}
						else if (nodx.Name.Equals("UnitOfMeasure"))
						{
							det.UnitOfMeasure = nodx.InnerText;
						}
					}
					GroupComponents.Add(det);
				}
			}
		}

		/// <inheritdoc />
		public override void ClearID()
		{
			base.ClearID();
			foreach(GroupDetail det in GroupComponents)
			{
				// After the base ID is cleared, the ListID of every line's item reference is
				// blanked as well.
				det.ItemRef.ListID = "";
			}
		}

 		#endregion
		/// <inheritdoc />
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			// Groups are queried at version 2, or at version 3 for a Canadian session.
			double minLevel = qbVersion2;
			if ( localSession.IsCanada ) minLevel = qbVersion3;
			return Query(minLevel, inFilter);
		}
		#endregion

		/// <inheritdoc />
		public SortedList<string, Group> SortList(params Filter[] qryFilter)
		{
			var list = new SortedList<string, Group>();

			try
			{
				XmlNodeList nodes = Query(qryFilter);
				if (nodes != null)
				{
					for(int loop = 0; loop < nodes.Count; loop++)
					{
						try
						{
							var rval = new Group(nodes[loop], localSession);
							// Keyed by FullName; SortedList.Add throws on a duplicate name, which
							// is caught and logged, so only the first group with that name is
							// kept. A node that fails to load is skipped the same way.
							list.Add(rval.FullName, rval);
						}
						catch(Exception ex)
						{
							DALROTIXInfo.CurrentLogger.logError(ex.Message);
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Only a failure of the query itself reaches here; it is rethrown wrapped in a
				// DALROTIXException.
				throw new DALROTIXException(this, 0, string.Format("Cannot create a sorted list of Service items: {0}", ex.Message), ex);
			}
			return list;
		}
	}
}
