/*
 * Subtotal item handling for the item framework: names the query and add/mod messages, picks
 * message versions and writes the description as its only own field. The two session-based
 * constructors call Clear and then mark the item as a subtotal, and ObjectType reports that
 * ItemType field. Reading and writing of other item data are left to the base Item class.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
{
	/// <summary>
	/// Represents a SubTotal Item
	/// </summary>
	public class SubTotal: Item
	{
		/// <summary>
		/// Always call Session.CreateFrom() before calling a constructor 
		public SubTotal(Session inSession): base(inSession)
		{
			Clear();
			// Set after Clear, so the type chosen here is the one in effect.
			ItemType=enObjectType.Subtotal;
		}

		private SubTotal(XmlNode inData,Session inSession): base(inSession)
		{
			Clear();
			ItemType=enObjectType.Subtotal;
			TransferIn(inData);
		}

		/// <summary>
		/// Does not call Clear or set ItemType; the state comes only from reading inItem.Data.
		/// </summary>
		public SubTotal(Item inItem): base(inItem.CurrentSession)
		{
			TransferIn(inItem.Data);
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
			// Returns the ItemType field, not a fixed value, so it reflects how the instance was
			// built.
			return ItemType;
		}

		protected override enObjectClass ObjectClass() 
		{
			return enObjectClass.List;
		}

        protected override void Clear() 
        {
			base.Clear();
		}

		public override String[] NameList(params Filter [] inFilter)
		{
			// Names come from each item's Name element, with no extra element requested.
			return NameListQuery("Name",null,inFilter);
		}

		protected override Item GetItem(XmlNode inData,Session localSession)
		{
			return new SubTotal(inData,localSession);
		}

		protected override bool AddOrUpdate(bool addIt, out String message)
		{
			// Add uses version 2.0 and mod 3.0; both expect an ItemSubtotalRet record back.
			if (addIt)
				return ItemAddUpdate(addIt,2.0,
					"ItemSubtotalAddRq","ItemSubtotalAdd","ItemSubtotalAddRs","ItemSubtotalRet",out message);
			else
				return ItemAddUpdate(addIt,3.0,
					"ItemSubtotalModRq","ItemSubtotalMod","ItemSubtotalModRs","ItemSubtotalRet",out message);
		}
		protected override void ItemAddUpdateRest(bool addIt,XmlDocument xdocRequest,XmlElement xelmRequest)
		{
			// The description is the only field this class adds to the request.
			localSession.AppendRequest(xdocRequest,xelmRequest,"ItemDesc",Description);
		}

		// can be overwritten by subclasses: this marks a subclass instance
		protected override void TransferRest(XmlNode xnodeRet) 
		{
          
        }

		public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem,int loop)
		{
			return base.ItemRow(dsItem,loop);
		}

		protected override XmlNodeList Query(params Filter[] inFilter)
		{
            double inVersion;
			// qbVersion3 is used instead when the session reports IsCanada.
			inVersion=qbVersion2;
			if (localSession.IsCanada)
				inVersion=qbVersion3;

			return Query(inVersion,inFilter); 
		}

	} // end SubTotal class
} // namespace
