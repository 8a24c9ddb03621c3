/*
 * Holds a group item and moves it between this object and the session's XML. The private XML
 * constructor clears the fields, sets the item type and loads a node through TransferIn, with
 * TransferRest reading the print flag. List builds an array from the nodes returned by Query,
 * which uses a minimum version of 2.0, or 3.0 when IsCanada is set. AddOrUpdate hands the add or
 * modify request names to ItemAddUpdate, which calls ItemAddUpdateRest to append the description,
 * unit of measure set and print flag.
 */
using System;
using System.Xml;

namespace DALROTIX.Quick
/************************************************************
 * Class to hold details of a Group Item
 * 
 * Functionality to enable Add, Edit Group
 * 
 ************************************************************/
{
	public class Group : Item
	{
        /// <summary>
        /// Defaults to true through Clear, so a new group prints its items unless told otherwise or
        /// read as false.
        /// </summary>
        bool fldPrintItemsInGroup;

		public Group(Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.IGroup;
        }
		
        private Group(XmlNode inData, Session inSession) : base(inSession) {
            this.Clear();
            this.itemType = enObjectType.IGroup;

            this.TransferIn(inData);
        }

		public Group(Item inItem) : base(inItem.CurrentSession) {
            this.TransferIn(inItem.Data);
        }

		public Boolean PrintItemsInGroup
        {
            get { return fldPrintItemsInGroup;  }
            set { fldPrintItemsInGroup = value; }
        }

        public override string ClassName()
        {
            return "Group";
        }

        /// <summary>
        /// Adds nothing beyond the row base.ItemRow builds.
        /// </summary>
        public override DALROTIX.DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIX.DALROTIXQuickItem dsItem, int loop) {
            DALROTIX.DALROTIXQuickItem.ItemDataRow row;
            row = base.ItemRow(dsItem, loop);

			return row;
        }

        /// <summary>
        /// The print flag is set before base.Clear runs. The constructor taking an Item does not
        /// call Clear, so its flag starts at false unless the copied data sets it.
        /// </summary>
        protected override void Clear() {
            this.fldPrintItemsInGroup = true;

            base.Clear();
        }

		protected override String QueryRequest()
		{
			return "ItemGroupQueryRq";
		}
        
		protected override string QueryResponse()
		{
			return "ItemGroupQueryRs";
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
            Group inItem = new Group(inData, localSession);
            return inItem;
        }

		protected override Boolean AddOrUpdate(Boolean addIt, out String message)
        {
		    if (addIt)
                return ItemAddUpdate(addIt, 2, "ItemGroupAddRq", "ItemGroupAdd", "ItemGroupAddRs", "ItemGroupRet", out message);
			else
                return ItemAddUpdate(addIt, 3, "ItemGroupModRq", "ItemGroupMod", "ItemGroupModRs", "ItemGroupRet", out message);
        }
        
		/// <summary>
		/// IsPrintItemsInGroup is sent on both add and modify, so a modify always writes the
		/// current flag, including the default true.
		/// </summary>
		protected override void ItemAddUpdateRest(Boolean addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            localSession.AppendRequest(xdocRequest, xelmRequest, "ItemDesc", this.fldDescription);
            localSession.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", this.fldUnitOfMeasureRef);
            localSession.AppendRequest(xdocRequest, xelmRequest, "IsPrintItemsInGroup", this.fldPrintItemsInGroup);
        }
        
		/// <summary>
		/// Only IsPrintItemsInGroup is group-specific here. All other node names are ignored at
		/// this level.
		/// </summary>
		protected override void TransferRest(XmlNode xnodeRet) {
            if (xnodeRet.Name.Equals("IsPrintItemsInGroup"))
                PrintItemsInGroup = BaseFileObject.xmlToBool(xnodeRet.InnerText);
        }
        
		/// <summary>
		/// Returns null when Query returns null. A node that fails to convert leaves a null slot in
		/// the array, and any other failure is logged and rethrown as DALROTIXException code 2400.
		/// </summary>
		public Group[] List(params Filter[] inFilter) {
            Group[] outList;
            XmlNodeList xNodeList;

			try	{
                xNodeList = this.Query(inFilter);

				if (xNodeList == null) 
					return null;
				else {
					outList = new Group[xNodeList.Count];
                    for (int loop = 0; loop < xNodeList.Count; loop++) {
                        try {
                            outList[loop] = new Group(xNodeList[loop], localSession);
                        }
                        catch {}
					}
					return outList;
				}
            }
            catch (Exception ex)
			{
                DALROTIXInfo.CurrentLogger.logCritical(ex.Message);
				throw new DALROTIXException(this, 2400, "Cannot create a list of Group items", ex);
			}
		}

		/// <summary>
		/// The minimum version is 2.0, or 3.0 when the session reports IsCanada. It is passed on to
		/// the base query.
		/// </summary>
		protected override XmlNodeList Query(params Filter[] inFilter)
		{
			double minVersion = 2.0;

			if (localSession.IsCanada) {
                minVersion = 3.0;
            }

			XmlNodeList outList = base.Query(minVersion, inFilter);
			return outList;
		}
	}
}
