using System;
using System.Collections.Generic;
using System.Xml;
using DALROTIX.Quick;
namespace DALROTIX.Quick
{
	/// <summary>
	/// This class contains all data members and methods necessary to interact with QuickBooks as expressed thru Service items.
	/// </summary>
	public class Service : Item
	{
		/// <summary>
		/// Constructor that creates a data object based strictly on a created session.
		/// </summary>
		/// <param name="inSession">The session that is the source of all transactions.</param>
		public Service(Session inSession)
			: base(inSession)
		{
			// Clear runs before ItemType is set so the type is not reset by the base class
			// clearing the item.
			Clear();
			ItemType = enObjectType.Service;
		}
		/// <summary>
		/// A private constructor that is intended to interpret data on read and initialize data elements for future output
		/// purposes.
		/// </summary>
		/// <param name="inData">Read data from existing QuickBooks datafile</param>
		/// <param name="inSession">Source for this transaction</param>
		private Service(XmlNode inData, Session inSession)
			: base(inSession)
		{
			Clear();
			ItemType = enObjectType.Service;
			// TransferIn runs last so that values read from the reply overwrite the cleared
			// defaults.
			TransferIn(inData);
		}
		/// <summary>
		/// Convenience constructor to use an existing item.
		/// </summary>
		/// <param name="inItem"></param>
		public Service(Item inItem)
			: base(inItem.CurrentSession)
		{
			// This constructor skips Clear and never sets ItemType here, so both come only from
			// TransferIn and the base constructor.
			TransferIn(inItem.Data);

		}
		/// <summary>
		/// <p>Identify the ultimately derived class. This method is important in that several internal methods look at
		/// an object and determine what part of the QuickBooks C-O-M (Component Object Model) must be initialized
		/// to proceed.</p>
		/// </summary>
		/// <returns>A <code type="string">String</code>  
		/// representing the name of the ultimate class.</returns>
		public override string ClassName()
		{
			return "Service";
		}
		protected override string QueryRequest()
		{
			return "ItemServiceQueryRq";
		}
		protected override string QueryResponse()
		{
			return "ItemServiceQueryRs";
		}
		/// <summary>
		/// Enables the ultimately derived object class to identify itself to the Session class. Any ultimately derived class
		/// must supply its own enObjectType class name.
		/// </summary>
		public override enObjectType ObjectType()
		{
			return ItemType;
		}
		protected override enObjectClass ObjectClass()
		{
			return enObjectClass.List;
		}
		/// <summary>
		/// The definition of data to erase for new and refill.
		/// </summary>
		protected override void Clear
		()
		{
 			base.Clear();   
		}
		/// <summary>
		/// An existing read is used to create and initialize a new object.
		/// </summary>
		/// <param name="inData">An XML element that is the return from a '[classname]QueryRq'</param>
		/// <param name="localSession">A session declaration that started the '[classname]QueryRq'</param>
		/// <returns></returns>
		protected override Item GetItem(XmlNode inData, Session localSession)
		{
			Service retData;
			retData = new Service(inData, localSession);
			return retData;
		}
		/// <summary>
		/// Add or update a single transaction.
		/// </summary>
		/// <param name="addIt">True/False</param>
		/// <returns>Add or Update transaction</returns>
		protected override bool AddOrUpdate
	(bool addIt, out string message)
		{

			// Add and modify use the same request version of 2.0 and differ only in the element
			// names sent and the reply expected.
			if (addIt)
				return ItemAddUpdate(addIt, 2.0,
					"ItemServiceAddRq", "ItemServiceAdd", "ItemServiceAddRs", "ItemServiceRet", out message);
			else
				return ItemAddUpdate(addIt, 2.0,
					"ItemServiceModRq", "ItemServiceMod", "ItemServiceModRs", "ItemServiceRet", out message);
		}
		/// <summary>
		/// Necessary additional information for Add and Update..
		/// </summary>
		/// <param name="xdocRequest">Reference to document.</param>
		/// <param name="xelmRequest">Reference to XmlElement.</param>
		protected override void ItemAddUpdateRest(bool addIt,
			XmlDocument xdocRequest, XmlElement xelmRequest)
		{


			// Fields are appended in this order because the request element keeps its children in
			// the order they are added.
			Session.AppendRequest(xdocRequest, xelmRequest, "ParentRef", fldParent);

			// UnitOfMeasureSetRef is only sent when the session supports version 7.0 or later.
			if (localSession.SupportedVersionNo >= qbVersion7)
				Session.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", fldUnitOfMeasureRef);

			Session.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", fldSalesTaxCode);

			XmlElement xelmData;
			// An item used for both sales and purchases gets a SalesAndPurchase block; otherwise
			// it gets a single SalesOrPurchase block.
			if (ItemUsedOrPurchased)
			{
				if (addIt)
					xelmData = xdocRequest.CreateElement("SalesAndPurchase");
				else
					xelmData = xdocRequest.CreateElement("SalesAndPurchaseMod");
				xelmRequest.AppendChild(xelmData);
				localSession.AppendRequest(xdocRequest, xelmData, "SalesDesc", Description);
				localSession.AppendRequest(xdocRequest, xelmData, "SalesPrice", CCRQConvert.Price(fldSalesPrice));
				// On a modify, the income account is sent only at version 7.0 or later; an add
				// always sends it.
				if (addIt || localSession.SupportedVersionNo >= qbVersion7)
					Session.AppendRequest(xdocRequest, xelmData, "IncomeAccountRef", fldIncomeAccount);
				localSession.AppendRequest(xdocRequest, xelmData, "PurchaseDesc", PurchaseDescription);
				localSession.AppendRequest(xdocRequest, xelmData, "PurchaseCost", CCRQConvert.Price(PurchaseCost));
				// The expense account follows the same rule as the income account: always on add,
				// and on modify only at version 7.0 or later.
				if (addIt || localSession.SupportedVersionNo >= qbVersion7)
					Session.AppendRequest(xdocRequest, xelmData, "ExpenseAccountRef", fldExpenseAccount);
				Session.AppendRequest(xdocRequest, xelmData, "PrefVendorRef", fldPreferredVendorRef);
			}
			else
			{
				if (addIt)
					xelmData = xdocRequest.CreateElement("SalesOrPurchase");
				else
					xelmData = xdocRequest.CreateElement("SalesOrPurchaseMod");

				xelmRequest.AppendChild(xelmData);
				localSession.AppendRequest(xdocRequest, xelmData, "Desc", Description);
				// Only one of PricePercent and Price is sent, chosen by rateType.
				if (rateType == enOrderRate.RatePercent)
					localSession.AppendRequest(xdocRequest, xelmData, "PricePercent", CCRQConvert.Percent(fldSalesPricePercent));
				else
					localSession.AppendRequest(xdocRequest, xelmData, "Price", CCRQConvert.Price(fldSalesPrice));
				// The account reference follows the same version rule as the income account above.
				if (addIt || localSession.SupportedVersionNo >= qbVersion7)
					Session.AppendRequest(xdocRequest, xelmData, "AccountRef", fldIncomeAccount);
			}
		}
		/// <summary>
		/// Perform specific transfer functions for TransferIn
		/// </summary>
		/// <param name="xnodeRet">C-O-M ret data</param>
		protected override void TransferRest(XmlNode xnodeRet)
		{

		}

		public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
		{
			// service item has no special fields
			return base.ItemRow(dsItem, loop);
		}
		/// <summary>
		/// Create a sorted list using all of the Service items, each lower level object created on an iterative basis, so that
		/// this list could be used for future generations from that list.
		/// </summary>
		/// <param name="qryFilter">Any desired filters for selective list creation</param>
		/// <returns>SortedList of type Service using the Service FullName as the index, unique within Service items.</returns>
		public SortedList<string, Service> SortList(params Filter[] qryFilter)
		{
			SortedList<string, Service> retList = new SortedList<string, Service>();
			try
			{
				XmlNodeList iRet = Query(qryFilter);

				// A null query result gives back an empty list rather than null.
				if (iRet != null)
					for (int i = 0; i < iRet.Count; i++)
						try
						{
							Service iEmployee = new Service(iRet[i], localSession);
							// A duplicate FullName makes Add throw; that item is logged and
							// skipped, and the rest of the list is still built.
							retList.Add(iEmployee.FullName, iEmployee);
						}
						catch (Exception e)
						{
							DALROTIXInfo.CurrentLogger.logError(e.Message);
						}
			}
			catch (Exception e)
			{
				// Only a failure of the query itself escapes, wrapped with status 0.
				throw new DALROTIXException(this, 0,
					string.Format("Cannot create a sorted list of Service items: {0}", e.Message), e);
			}

			return retList;
		}
		/// <summary>
		/// This method the most basic version of executing a defined data object request using the filter. And returning a definable
		/// set of data, hopefully, in a node array to be examined, each node item identifying a single
		/// </summary>
		/// <param name="inFilter">One of the available enFilterTypes</param>
		/// <returns>Result is a one-dimensional array of XMLNodes for easy access</returns>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			double version = qbVersion2;
			// Canadian sessions query at version 3.0, all others at 2.0.
			if (localSession.IsCanada)
				version = qbVersion3;
			return Query(version, inFilter);
		}

	}
}
