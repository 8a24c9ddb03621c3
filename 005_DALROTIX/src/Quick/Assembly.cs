/* 

Classes:
	Assembly - Represents an assembly item, with and without components
	BOMComponent - Component in an assembly, inherits BaseFileObject
*/
using System.Xml;
using System.Data;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DALROTIX.Quick {

	/// <summary>
	/// Represents an inventory assembly item and its bill of materials, reads and writes it through
	/// Session request XML, and walks the material tree. Query results arrive through the private
	/// XML constructor, where TransferRest turns each ItemInventoryAssemblyLine child into a
	/// BOMComponent in componentList. AddOrUpdate and ItemAddUpdateRest write the fields, and
	/// optionally the lines, back out. Build and BuildLimit send build and can-build requests. Two
	/// recursive walks, AssyWalk→AssyExplode (writing dataset rows) and Explode→ExplodeAssembly
	/// (calling the ExplodeWorkLevel hook), multiply quantities down the tree. With UseSubAssembly
	/// set, both walks draw sub-assembly stock from a static table shared by every instance, which
	/// is rebuilt when a walk starts with startup true.
	/// </summary>
	public class Assembly : Item {

		#region Constructors
		// ------------------------------------------------------------------
		// Constructors
		// ------------------------------------------------------------------
		public Assembly (Session inSession) : base (inSession) {
			// Clear resets the base fields and, through this class's override, installs an empty
			// componentList, so AddComponent can be used on a new assembly straight away.
			Clear();
			itemType = enObjectType.enAssemblyItem;
		}
		
		/// <summary>
		/// Used by GetItem, List and SortList for each node a query returns; component lines are
		/// collected by TransferRest as TransferIn meets ItemInventoryAssemblyLine children, and
		/// haveComponents records that the instance came from query data.
		/// </summary>
		private Assembly (XmlNode inData, Session inSession) : base (inSession) {
			TransferIn(inData);
			itemType = enObjectType.enAssemblyItem;
			haveComponents = true;
		}
		
		/// <summary>
		/// Rebuilds a generic Item found during a walk as an Assembly by parsing its Data XML
		/// again, and copies its Serial so rows written for this sub-assembly carry the serial the
		/// walk gave the item.
		/// </summary>
		public Assembly (Item inItem) : base (inItem.CurrentSession) {
			TransferIn (inItem.Data);
			Serial = inItem.Serial;
			}

		#endregion Constructors

		#region Methods and Properties
		// ------------------------------------------------------------------
		// Methods and Properties
		// ------------------------------------------------------------------
		public override string ClassName() {
			return "Assembly";
		}

		/// <summary>
		/// When true, ItemAddUpdateRest writes the component lines, or a request to clear them,
		/// into the add or modify request; when false no component data is sent.
		/// </summary>
		public bool UpdateComponents {
			get {
				return updateComponents;
			}
			set {
				updateComponents = value;
			}
		}
		
		/// <summary>
		/// When true, the walks take sub-assemblies from stock before exploding them, and the flag
		/// is copied onto each child Assembly created during the walk so the whole tree follows it.
		/// </summary>
		public bool UseSubAssembly {
			get {
				return useSubAssembly;
			}
			set {
				useSubAssembly = value;
			}
		}
		
		/// <summary>
		/// Reports 0 while componentList has not been created, so AssemblyComponent and
		/// ExplodeAssembly can use it without testing for null.
		/// </summary>
		public int ComponentCount {
			get {
				if (componentList == null)
					return 0;
				else
					return componentList.Count;
			}
		}
		
		private bool HaveComponents {
			get {
				return haveComponents;
			}
		}
		
		/// <summary>
		/// Write-only and static, so it affects every Assembly; when non-null, ExplodeFind looks
		/// components up by FullName in this list instead of sending one session query per
		/// component.
		/// </summary>
		public static SortedList<string, Item> ListItems {
			set {
				_listItems = value;
			}
		}
		
		/// <summary>
		/// Appends without checking for duplicates; the list is only sent to the session when
		/// UpdateComponents is true.
		/// </summary>
		public void AddComponent (BOMComponent addComp) {
			componentList.Add(addComp);
		}
			
		#endregion Methods and Properties

		#region Implement abstract methods
		// ------------------------------------------------------------------
		// Implement abstract methods
		// ------------------------------------------------------------------
		protected override void Clear() {
			base.Clear();
			ClearComponentList();
		}
		
		/// <summary>
		/// These request and response names are returned by QueryRequest and QueryResponse for the
		/// base query machinery to use.
		/// </summary>
		protected override string QueryRequest() {
			return "ItemInventoryAssemblyQueryRq";
		}

		protected override string QueryResponse() {
			return "ItemInventoryAssemblyQueryRs";
		}			

		public override enObjectType ObjectType () {
			return itemType;
		}
			
		protected override enObjectClass ObjectClass() {
			return enObjectClass.enItem;
		}

		/// <summary>
		/// Returns an Assembly made with the private XML constructor, so each result carries its
		/// component lines rather than being a plain Item.
		/// </summary>
		protected override Item GetItem (XmlNode inData, Session localSession) {
			Assembly returnItem = new Assembly (inData, localSession);
			return returnItem;
		}

		public override DALROTIXQuickItem.ItemDataRow ItemRow (DALROTIXQuickItem dsItem, int loop) {
			DALROTIXQuickItem.ItemDataRow row = base.ItemRow (dsItem, loop);
			return row;
		}

		// ------------------------------------------------------------------
		// Class specific abstract members
		// ------------------------------------------------------------------
		protected override void TransferRest (XmlNode xnodeRet) {
			// Only assembly line nodes are handled here; a line is kept only if its BOMComponent
			// still reports XmlOK after parsing, so a malformed line is dropped and only logged
			// inside the constructor.
			if (xnodeRet.Name.Equals("ItemInventoryAssemblyLine")) {
				BOMComponent thisComponent = new BOMComponent(xnodeRet, CurrentSession);
				if (thisComponent.XmlOK) {
					componentList.Add(thisComponent);
				}
			}
		}

		public void ClearComponentList() {
			// Replaces the list instead of clearing it, so a caller still holding the previous
			// ArrayList keeps its old entries.
			componentList = new ArrayList();
		}
			
		// ------------------------------------------------------------------
		// Non-standard methods
		// ------------------------------------------------------------------
		public Assembly[] List(params Filter[] inFilter) {
			// Gives one array slot per returned node; a node whose constructor throws leaves its
			// slot null, so callers must check each entry. Returns null when Query returns null,
			// and any other failure is logged as critical and rethrown wrapped with code 2200.
			try {
				Assembly[] listItem;
				XmlNodeList returnNodeList = Query(inFilter);
				if (returnNodeList != null) {
					listItem = new Assembly[returnNodeList.Count];
					for (int index = 0; index < returnNodeList.Count; index++) {
						try {
							listItem[index] = new Assembly(returnNodeList[index], localSession);
						}
						catch {
						}
					}
					return listItem;
				} else
					return null;
			}
			catch (Exception catchErr) {
				DALROTIXInfo.CurrentLogger.logCritical(catchErr.Message);
				throw new DALROTIXException(this, 2200, "Cannot create a list of Assembly items", catchErr);
			}
		}
		
		/// <summary>
		/// Keys are FullName values; SortedList.Add throws on a repeated key, and that is caught
		/// per node and logged, so only the first assembly with a given name is kept. An empty list
		/// comes back when Query returns null.
		/// </summary>
		public SortedList<string, Assembly> SortList(params Filter[] qryFilter) {
			SortedList<string, Assembly> returnList = new SortedList<string, Assembly>();
			try {
				XmlNodeList returnNodeList = Query(qryFilter);
				if (returnNodeList != null) {
					for (int index = 0; index < returnNodeList.Count; index++) {
						try {
							Assembly listItem = new Assembly(returnNodeList[index], localSession);
							returnList.Add(listItem.FullName, listItem);
						}
						catch (Exception catchErr) {
							DALROTIXInfo.CurrentLogger.logError(catchErr.Message);
						}
					}
				}
			}
			catch (Exception catchErr) {
				throw new DALROTIXException(this, 0, "Cannot create a sorted list of assembly items: " + catchErr.Message, catchErr);
			}
			return returnList;
		}
				
		
		
		// ------------------------------------------------------------------
		// Working methods
		// ------------------------------------------------------------------
		public bool BuildLimit(out double result, out string message) {
			// Delegates to the static overload using this assembly's FullName and session.
			return (BuildLimit(FullName, CurrentSession, out result, out message));
		}
					
		/// <summary>
		/// Needs session version 5.0, else returns false with a fixed message. The request names
		/// the assembly by BaseID and carries today's date and the quantity. On success message
		/// receives RefNumber and transnumber receives TxnID; if the first returned node is not
		/// BuildAssemblyRet both stay empty yet true is returned.
		/// </summary>
		public bool Build(double quantity, out string message, out string transnumber) {
			double reqVersion = 5.0;
			message = "";
			transnumber = "";
			if (!CurrentSession.VersionTest(reqVersion)) {
				message = "This feature not available";
				return false;
			}
			XmlDocument xdocRequest;
			XmlElement xelmRequest;
			XmlDocument responseDoc;
			XmlNodeList returnNodeList;
			DateTime thisDate;
			try {
				xdocRequest = localSession.MakeRequest("BuildAssemblyAddRq", "BuildAssemblyAdd",out xelmRequest);
				localSession.AppendRequest(xdocRequest, xelmRequest,"ItemInventoryAssemblyRef", BaseID);
				thisDate = DateTime.Today;
				localSession.AppendRequest(xdocRequest, xelmRequest, "TxnDate", thisDate);
				localSession.AppendRequest(xdocRequest, xelmRequest, "QuantityToBuild", quantity);
				// A failed Response returns false with the message the session produced.
				if (!localSession.Response(xdocRequest, "BuildAssemblyAddRs" , FullName, reqVersion, out responseDoc, out returnNodeList, out message)) {
					return false;
				}
			}
			catch (DALROTIXException dalrotixErr) {
				// Status 3370 from the session is turned into a user message and a false result
				// instead of an exception; other DALROTIXException codes are rewrapped as 2203 and
				// any other exception as 2204.
				if (dalrotixErr.StatusCode == 3370) {
					message = "Insufficient parts on hand to build this assembly";
					return false;
				} else {
					string xerr = string.Format("Build error: {0}, {1}", FullName, dalrotixErr.Message);
					throw new DALROTIXException(this, 2203, xerr, dalrotixErr);
				}
			}
			catch (Exception xErr) {
				string xerr = string.Format("Build error: {0}, {1}", FullName, xErr.Message);
				throw new DALROTIXException(this, 2204, xerr, xErr);
			}
			try {
				// Only the first returned node is inspected, and only when it is named
				// BuildAssemblyRet.
				if ((returnNodeList.Count > 0) && returnNodeList.Item(0).Name.Equals("BuildAssemblyRet")) {
					XmlNodeList returnChild = returnNodeList.Item(0).ChildNodes;
					foreach (XmlNode returnData in returnChild) {
						if (returnData.Name.Equals("RefNumber")) {
							message = returnData.InnerText;
						} else if (returnData.Name.Equals("TxnID")) {
							transnumber = returnData.InnerText;
						}
					}
				}
			}
			catch (Exception xErr) {
				throw new DALROTIXException(this, 2205, "Build error: " + FullName, xErr);
			}
			return true;
		}

		protected override XmlNodeList Query(params Filter[] inFilter) {
			// Minimum request version is 2.0, raised to 3.0 when the session reports IsCanada.
			double reqVersion = 2.0;
			if (localSession.IsCanada)
				reqVersion = 3.0;
			return base.Query (reqVersion, inFilter);
		}
		
		
		// ------------------------------------------------------------------
		// Add or update the main record
		// ------------------------------------------------------------------
		protected override bool AddOrUpdate (bool addIt, out string message) {
			// Adding uses a version 2.0 request and modifying a 3.0 request; both expect an
			// ItemInventoryAssemblyRet node back.
			if (addIt) {
				return ItemAddUpdate (addIt, 2.0, "ItemInventoryAssemblyAddRq", "ItemInventoryAssemblyAdd", "ItemInventoryAssemblyAddRs", "ItemInventoryAssemblyRet", out message);
			} else {
				return ItemAddUpdate(addIt, 3.0, "ItemInventoryAssemblyModRq", "ItemInventoryAssemblyMod", "ItemInventoryAssemblyModRs", "ItemInventoryAssemblyRet", out message);
			}
		}
		
		protected override void ItemAddUpdateRest (bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest) {
			localSession.AppendRequest (xdocRequest, xelmRequest,"ParentRef", fldParent);
			// UnitOfMeasureSetRef is written only when SupportedVersionNo is 7.0 or more.
			if (localSession.SupportedVersionNo >= 7.0) {
				localSession.AppendRequest (xdocRequest, xelmRequest,"UnitOfMeasureSetRef", fldUnitOfMeasureRef);
			}
			localSession.AppendRequest (xdocRequest, xelmRequest,"SalesTaxCodeRef", fldSalesTaxCode);
			localSession.AppendRequest (xdocRequest, xelmRequest,"SalesDesc", fldDescription);
			localSession.AppendRequest (xdocRequest, xelmRequest, "SalesPrice", fldSalesPrice);
			// Add mandatory if add or > Q6.0
			if (addIt || localSession.SupportedVersionNo >= 7.0) {
				// For example, a modification against SupportedVersionNo 6.0 leaves the income
				// account out, while an add always includes it.
				localSession.AppendRequest (xdocRequest, xelmRequest, "IncomeAccountRef", fldIncomeAccount);
			}
			localSession.AppendRequest (xdocRequest, xelmRequest, "PurchaseDesc", fldPurchaseDescription);
			localSession.AppendRequest (xdocRequest, xelmRequest, "PurchaseCost", fldPurchaseCost);
			localSession.AppendRequest (xdocRequest, xelmRequest, "COGSAccountRef", fldCOGSAccount);
			localSession.AppendRequest (xdocRequest, xelmRequest, "PrefVendorRef", fldPreferredVendorRef);
			localSession.AppendRequest (xdocRequest, xelmRequest, "AssetAccountRef", fldAssetAccount);
			localSession.AppendRequest (xdocRequest, xelmRequest, "BuildPoint", fldReorderBuildPoint);
			// An empty list sends ClearItemsInGroup true so the stored lines are removed;
			// otherwise each BOMComponent becomes its own line element holding ItemInventoryRef,
			// from BaseID, and Quantity.
			if (UpdateComponents) {
				if (componentList.Count == 0) {
					localSession.AppendRequest(xdocRequest, xelmRequest, "ClearItemsInGroup", "true");
				} else {
					XmlElement xmlComp;
					foreach (BOMComponent thisItem in componentList) {
						// Very ugly workaround for SDK behavior:
						xmlComp = xdocRequest.CreateElement("ItemInventoryAssemblyLine");
						// The line element is attached to the request element first, and its child
						// fields are appended to the line element, not to xelmRequest.
						xelmRequest.AppendChild(xmlComp);
						localSession.AppendRequest(xdocRequest, xmlComp, "ItemInventoryRef", thisItem.BaseID);
						localSession.AppendRequest(xdocRequest, xmlComp, "Quantity", thisItem.Quantity);
					}
				}
			}
		}
							
		#endregion Implement abstract methods
					
		#region BOM update functions
		// ------------------------------------------------------------------
		// BOM update functions
		// ------------------------------------------------------------------
		public BOMComponent AssemblyComponent(int index) {
			// Returns null instead of throwing when the index is negative, past ComponentCount
			// (including when the list is null) or points at a null slot.
			if ((index < 0) || (index >= ComponentCount) || componentList[index] == null)
				return null;
			else {
				return ((BOMComponent) componentList[index]);
			}
		}
		#endregion BOM update functions
		
		#region BOM walk functions
		// ------------------------------------------------------------------
		// BOM walk functions
		// ------------------------------------------------------------------
		public virtual DALROTIXAssy AssyWalk(bool reset, double startQuantity, bool fullLevel, DALROTIXAssy dsTreeData, ref bool startup) {
			// The shared dsSubAssembly table is recreated when it is null or when startup is true,
			// and startup is then cleared through ref; a caller that walks several top assemblies
			// with the same variable therefore keeps consuming one pool of sub-assembly stock
			// across them. Returns dsTreeData, or a new dataset when null was passed.
			int xLevel = 0;
			if ((dsSubAssembly == null) || startup)
				dsSubAssembly = new dtaSubAssembly();
			startup = false;
			DALROTIXInfo.CurrentLogger.logInfo("Start walking: " + FullName + ", " + startQuantity.ToString());
			if (dsTreeData == null) {
				dsTreeData = new DALROTIXAssy();
			}
			// Each call adds one MasterData row describing the top assembly; custom field maps of
			// type enDataField copy a field into the column named by OptionValue, and a failing
			// field is logged and skipped.
			DALROTIXAssy.MasterDataRow xMaster = dsTreeData.MasterData.NewMasterDataRow();
			ParmletQValue[] customFields = GetCustomFieldMaps();
			if (customFields != null) {
				foreach (ParmletQValue thisFld in customFields) {
					try {
						if (thisFld.OptionType == enQParmUserType.enDataField) {
							string tmpFld = getField((FieldMap) thisFld.mapClassification());
							string newFld = thisFld.OptionValue;
							xMaster[newFld] = tmpFld;
						}
					} catch (Exception catchErr) {
						DALROTIXInfo.CurrentLogger.logError(catchErr.Message);
					}
				}
			}
			xMaster.ItemID = FullName;
			xMaster.Description = Description;
			xMaster.SalesPrice = SalesPrice;
			xMaster.AverageCost = AverageCost;
			xMaster.PreferredVendor = PreferredVendorName;
			xMaster.ItemCost = PurchaseCost;
			xMaster.QuantityOnHand = QuantityOnHand;
			xMaster.ReorderBuildPoint = ReorderBuildPoint;
			xMaster.PurchaseDescription = PurchaseDescription;
			xMaster.QuantityOnPO = QuantityOnOrder;
			xMaster.QuantityOnSO = QuantityOnSaleOrder;
			xMaster.IsActive = IsActive;
			xMaster.ManPartNumber = ManufacturersPartNumber;
			dsTreeData.MasterData.Rows.Add(xMaster);
			// With reset true, Item.serialReset runs before this assembly's serialBump, and each
			// component item is bumped again in AssyExplode; these Serial values end up in the
			// ItemSerial and ParentSerial columns.
			if (reset) {
				Item.serialReset();
			}
			serialBump();
			BOMComponent thisComponent = new BOMComponent(this, startQuantity);
			thisComponent.WorkingLevel = 0;
			thisComponent.WorkingQuantity = startQuantity;
			// Recursion starts at level 0 with the requested quantity and a per-unit factor of
			// 1.0, so SingleWorkingQuantity tracks what one top assembly needs.
			AssyExplode(FullName, this, xLevel, startQuantity, 1.0, dsTreeData, fullLevel);
			return dsTreeData;
		}
			
		// ------------------------------------------------------------------
		// The recursive loop for walking through assembly hierarchy
		//	TopAssembly is strictly to stop the loop if an item uses itself
		//		directly as a component or indirectly through a subassembly.
		// ------------------------------------------------------------------
		protected void AssyExplode (string mainAssyName, Assembly TopAssembly, int level, double quantity, double singleQuantity, DALROTIXAssy dsTreeData, bool fullLevel) {
			// An assembly with no list or no lines writes no rows and leaves Initialized
			// unchanged.
			if (componentList == null)
				return;
			if (componentList.Count < 1)
				return;
			// At the top level the per-unit factor is forced to 1.0 whatever was passed.
			if (level == 0)
				singleQuantity = 1.0;
			DALROTIXInfo.CurrentLogger.logInfo(FullName + ", " + quantity.ToString());
			// Incremented before the loop, so direct components are written at level 1, their
			// components at level 2, and so on.
			level ++;
			foreach (BOMComponent thisComponent in componentList) {
				Item compItem = new Item(CurrentSession);
				compItem.serialBump();
				// Each component is looked up again through the session by its ID; a failed lookup
				// is only logged, and the unfound Item is still attached and written as a row.
				if (!compItem.Find(new Filter(enFilterType.enEquals, thisComponent.ID), new Filter(new DALROTIXGuidCustom()))) {
					DALROTIXInfo.CurrentLogger.logError(string.Format("{0}, item not found in assembly explosion", thisComponent.ID));
				}
				thisComponent.ComponentItem = compItem;
				// Example: walking 5 units with a component quantity of 2 gives WorkingQuantity 10
				// and SingleWorkingQuantity 2; if that component is a sub-assembly exploded with
				// explQty 10, its line of quantity 3 gets 30 and 6.
				thisComponent.WorkingQuantity = quantity * thisComponent.Quantity;
				thisComponent.SingleWorkingQuantity = singleQuantity * thisComponent.Quantity;
				thisComponent.WorkingLevel = level;
				// Only assembly-type components are descended into, and only when fullLevel is
				// true; anything else is written as a lowest-level row needing its full
				// WorkingQuantity.
				if (fullLevel && (compItem.ObjectType() == enObjectType.enAssemblyItem)) {
					// It's an assembly, continue to walk
					double useQty = 0;
					double explQty = thisComponent.WorkingQuantity;
					// The first time a sub-assembly name is met, a row records its on-hand
					// quantity as QtyStart and CalcQty splits the need; later meetings, under any
					// parent or any later top assembly before startup is set again, start from the
					// stored QtyRemain.
					if (UseSubAssembly) {
						string xFind = string.Format("FullName = '{0}'", DALROTIXConvert.SearchString(thisComponent.FullName));
						dtaSubAssembly.SubAssemblyRow[] xRow = (dtaSubAssembly.SubAssemblyRow[]) dsSubAssembly.SubAssembly.Select(xFind);
						if (xRow.Length < 1) {
							dtaSubAssembly.SubAssemblyRow newRow = dsSubAssembly.SubAssembly.NewSubAssemblyRow(); 
							newRow.FullName = thisComponent.FullName;
							newRow.QtyStart = thisComponent.ComponentItem.QuantityOnHand;
							double availableSubAssyQty = thisComponent.ComponentItem.QuantityOnHand;
							CalcQty(thisComponent.FullName, ref useQty, ref explQty, ref availableSubAssyQty);
							newRow.QtyRemain = availableSubAssyQty;
							dsSubAssembly.SubAssembly.Rows.Add(newRow);
							DALROTIXInfo.CurrentLogger.logInfo(string.Format("New row for {0}: QtyRemain {1}", thisComponent.FullName, availableSubAssyQty));
						} else {
							double availableSubAssyQty = xRow[0].QtyRemain;
							DALROTIXInfo.CurrentLogger.logInfo(string.Format("Existing row for {0}: QtyRemain available {1}", thisComponent.FullName, availableSubAssyQty));
							CalcQty(thisComponent.FullName, ref useQty, ref explQty, ref availableSubAssyQty);
							xRow[0].QtyRemain = availableSubAssyQty;
							DALROTIXInfo.CurrentLogger.logInfo(string.Format("Existing row for {0}: QtyRemain after calc {1}", thisComponent.FullName, availableSubAssyQty));
						}
					}
					// Nothing is written when both quantities are zero, for example a zero
					// quantity line; WorkingLowest is true when stock covers the whole need, so
					// the walk stops at this sub-assembly. Here AssyLevel receives useQty, the
					// amount taken from stock, as QtyRequired; without UseSubAssembly that stays
					// 0.
					if ((explQty > 0) || (useQty > 0)) {
						if (explQty > 0) 
							thisComponent.WorkingLowest = false;
						else
							thisComponent.WorkingLowest = true;
						AssyLevel(mainAssyName, thisComponent, useQty, explQty, dsTreeData, fullLevel, level);
						if (explQty > 0) {
							// Only the exploded remainder is passed down, e.g. need 10 with 4 on
							// hand explodes 6. The recursive call is skipped when the
							// sub-assembly's FullName equals TopAssembly's.
							Assembly upLevelAssembly = AssyUpLevel(compItem, level);
							upLevelAssembly.useSubAssembly = UseSubAssembly;
							if (TopAssembly.FullName != upLevelAssembly.FullName) {
								upLevelAssembly.AssyExplode(mainAssyName, TopAssembly, level, explQty, thisComponent.SingleWorkingQuantity, dsTreeData, fullLevel);
							}
						}
					}
				} else {
					thisComponent.WorkingLowest = true;
					AssyLevel(mainAssyName, thisComponent, thisComponent.WorkingQuantity, 0, dsTreeData, fullLevel, level);
				}
			}
			// Set only after every component of this assembly has been processed.
			Initialized = true;
		}

		/// <summary>
		/// Overridable hook that supplies the Assembly used for the next level down; this version
		/// rebuilds it from the component item's data.
		/// </summary>
		protected virtual Assembly AssyUpLevel(Item compItem, int level) {
			Assembly upLevelAssembly = new Assembly(compItem);
			return upLevelAssembly;
		}

		/// <summary>
		/// Writes one AssyData row per visited component, linked to the top assembly through
		/// MasterItemID and to its direct parent through ParentID and ParentSerial; Quantity is the
		/// per-parent line quantity and QuantityExtended is QtyRequired.
		/// </summary>
		protected virtual void AssyLevel(string mainAssyName, BOMComponent comp, double QtyRequired, double QtyToBuild, DALROTIXAssy dsTreeData, bool fullLevel, int level) {
			// Working routine to print the component item
			DALROTIXAssy.AssyDataRow xMaster = dsTreeData.AssyData.NewAssyDataRow();
			ParmletQValue[] customFields = comp.ComponentItem.GetCustomFieldMaps();
			if (customFields != null) {
				foreach (ParmletQValue thisFld in customFields) {
					try {
						if (thisFld.OptionType == enQParmUserType.enDataField) {
							string tmpFld = comp.ComponentItem.getField((FieldMap) thisFld.mapClassification());
							string newFld = thisFld.OptionValue;
							xMaster[newFld] = tmpFld;
						}
					} catch (Exception catchErr) {
						DALROTIXInfo.CurrentLogger.logError(catchErr.Message);
					}
				}
			}
			xMaster.MasterItemID = mainAssyName;
			xMaster.ItemID = comp.ComponentItem.FullName;
			xMaster.ParentID = FullName;
			xMaster.ItemSerial = comp.ComponentItem.Serial.ToString();
			xMaster.ParentSerial = Serial.ToString();
			xMaster.Level = comp.WorkingLevel;
			xMaster.Quantity = comp.Quantity;
			xMaster.QuantityExtended = QtyRequired;
			xMaster.Description = comp.ComponentItem.Description;
			xMaster.Type = comp.ComponentType().ToString();
			xMaster.AverageCost = comp.ComponentItem.AverageCost;
			xMaster.SalesPrice = comp.ComponentItem.SalesPrice;
			xMaster.ItemCost = comp.ComponentItem.PurchaseCost;
			xMaster.PreferredVendor = comp.ComponentItem.PreferredVendorName;
			xMaster.QuantityOnHand = comp.ComponentItem.QuantityOnHand;
			xMaster.ManPartNumber = comp.ComponentItem.ManufacturersPartNumber;			
			xMaster.ReorderBuildPoint = comp.ComponentItem.ReorderBuildPoint;
			xMaster.PurchaseDescription = comp.ComponentItem.PurchaseDescription;
			xMaster.QuantityOnPO = comp.ComponentItem.QuantityOnOrder;
			xMaster.QuantityOnSO = comp.ComponentItem.QuantityOnSaleOrder;
			xMaster.IsActive = comp.ComponentItem.IsActive;
			// Dots show depth: level 3 gives "3" padded to width 4, "...3"; level 12 gives "+12"
			// padded to width 13, ten dots then "+12".
			if (comp.WorkingLevel < 10)
				xMaster.LevelText = comp.WorkingLevel.ToString().PadLeft(comp.WorkingLevel + 1, '.');
			else
				xMaster.LevelText = ("+" + comp.WorkingLevel.ToString()).PadLeft(comp.WorkingLevel + 1, '.');
			dsTreeData.AssyData.Rows.Add(xMaster);
			DALROTIXInfo.CurrentLogger.logInfo(comp.ComponentItem.FullName + " Require: " + QtyRequired.ToString());
		}
		
		// ------------------------------------------------------------------
		// BOM walk functions
		// ------------------------------------------------------------------
		public virtual void Explode(bool reset, double startQuantity, bool fullLevel, ref bool startup) {
			// Same setup as AssyWalk without a dataset or master row; results go only to
			// ExplodeWorkLevel, which is empty here, so a subclass has to override it to collect
			// anything.
			int xLevel = 0;
			if ((dsSubAssembly == null) || startup)
				dsSubAssembly = new dtaSubAssembly();
			startup = false;
			if (reset) {
				Item.serialReset();
			}
			serialBump();
			BOMComponent thisComponent = new BOMComponent(this, startQuantity);
			thisComponent.WorkingLevel = 0;
			thisComponent.WorkingQuantity = startQuantity;
			ExplodeAssembly(FullName, this, xLevel, startQuantity, 1.0, fullLevel);
		}
		
		// ------------------------------------------------------------------
		// The recursive loop for walking through assembly hierarchy
		//	TopAssembly is strictly to stop the loop if an item uses itself
		//		directly as a component or indirectly through a subassembly.
		// ------------------------------------------------------------------
		protected void ExplodeAssembly (string mainAssyName, Assembly TopAssembly, int level, double quantity, double singleQuantity, bool fullLevel) {
			// ComponentCount also covers a null list.
			if (ComponentCount < 1)
				return;
			level ++;
			foreach (BOMComponent thisComponent in componentList) {
				// An item that cannot be found is logged and replaced by a new empty Item so the
				// walk continues with the remaining components.
				Item compItem = ExplodeFind(thisComponent);
				if (compItem == null) {
					DALROTIXInfo.CurrentLogger.logError("ExplodeAssembly cannot find item " + thisComponent.FullName);
					compItem = new Item(CurrentSession);
				}
				compItem.serialBump();
				thisComponent.ComponentItem = compItem;
				thisComponent.WorkingQuantity = quantity * thisComponent.Quantity;
				thisComponent.SingleWorkingQuantity = singleQuantity * thisComponent.Quantity;
				thisComponent.WorkingLevel = level;
				if (fullLevel && (compItem.ObjectType() == enObjectType.enAssemblyItem)) {
					// It's an assembly, continue to walk
					double useQty = 0;
					double explQty = thisComponent.WorkingQuantity;
					if (UseSubAssembly) {
						string xFind = "FullName = '" + DALROTIXConvert.SearchString(thisComponent.FullName) + "'";
						dtaSubAssembly.SubAssemblyRow[] xRow = (dtaSubAssembly.SubAssemblyRow[]) dsSubAssembly.SubAssembly.Select(xFind);
						if (xRow.Length < 1) {
							dtaSubAssembly.SubAssemblyRow newRow = dsSubAssembly.SubAssembly.NewSubAssemblyRow(); 
							newRow.FullName = thisComponent.FullName;
							newRow.QtyStart = thisComponent.ComponentItem.QuantityOnHand;
							double availableSubAssyQty = thisComponent.ComponentItem.QuantityOnHand;
							CalcQty(thisComponent.FullName, ref useQty, ref explQty, ref availableSubAssyQty);
							newRow.QtyRemain = availableSubAssyQty;
							dsSubAssembly.SubAssembly.Rows.Add(newRow);
						} else {
							double availableSubAssyQty = xRow[0].QtyRemain;
							CalcQty(thisComponent.FullName, ref useQty, ref explQty, ref availableSubAssyQty);
							xRow[0].QtyRemain = availableSubAssyQty;
						}
					}
					if ((explQty > 0) || (useQty > 0)) {
						if (explQty > 0) 
							thisComponent.WorkingLowest = false;
						else
							thisComponent.WorkingLowest = true;
						// Unlike AssyExplode, QtyRequired here is the full WorkingQuantity and the
						// exploded remainder is passed separately as QtyToBuild.
						ExplodeWorkLevel(mainAssyName, thisComponent, thisComponent.WorkingQuantity, explQty, fullLevel, level);
						if (explQty > 0) {
							Assembly upLevelAssembly = ExplodeUpLevel(compItem, level);
							upLevelAssembly.useSubAssembly = UseSubAssembly;
							if (TopAssembly.FullName != upLevelAssembly.FullName) {
								upLevelAssembly.ExplodeAssembly(mainAssyName, TopAssembly, level, explQty, thisComponent.SingleWorkingQuantity, fullLevel);
							}
						}
					}
				} else {
					thisComponent.WorkingLowest = true;
					ExplodeWorkLevel(mainAssyName, thisComponent, thisComponent.WorkingQuantity, 0, fullLevel, level);
				}
			}
			Initialized = true;
		}

		/// <summary>
		/// Without ListItems, the component is queried by ID, returning null when Find fails; with
		/// ListItems set, it is looked up by FullName in that cached list and Item.ListFind's
		/// result is returned as is.
		/// </summary>
		private Item ExplodeFind (BOMComponent comp) {
			Item returnItem = null;
			if (_listItems == null) {
				returnItem = new Item(CurrentSession);
				if (returnItem.Find(new Filter(enFilterType.enEquals, comp.ID), new Filter(new DALROTIXGuidCustom())))
					return returnItem;
				else 
					return null;
			} else {
				returnItem = Item.ListFind(comp.FullName, _listItems);
				return returnItem;
			}
		}
		
		/// <summary>
		/// Overridable hook for the next-level Assembly in Explode, matching AssyUpLevel for the
		/// dataset walk.
		/// </summary>
		protected virtual Assembly ExplodeUpLevel(Item compItem, int level) {
			Assembly upLevelAssembly = new Assembly(compItem);
			return upLevelAssembly;
		}

		/// <summary>
		/// Empty by default; called once for each component visited by ExplodeAssembly, whether or
		/// not it is exploded further.
		/// </summary>
		protected virtual void ExplodeWorkLevel(string mainAssyName, BOMComponent comp, double QtyRequired, double QtyToBuild, bool fullLevel, int level) {
		}
		#endregion BOM walk functions
		
		#region Static methods
		// ------------------------------------------------------------------
		// Static methods
		// ------------------------------------------------------------------
		
		public static Assembly ListFind (string fullItemName, SortedList<string, Assembly> list) {
			Assembly fndAssy;
			// Returns null when the name is absent; a null list throws.
			if (list.TryGetValue(fullItemName, out fndAssy)) {
				return fndAssy;
			} else
				return null;
		}
			
		public static bool CanBuild(Session inSession) {
			// Uses the same 5.0 version threshold that Build and BuildLimit check before sending a
			// request.
			return inSession.VersionTest(5.0);
		}
		
		// ------------------------------------------------------------------
		// Working methods
		// ------------------------------------------------------------------
		private static void CalcQty(string itemName, ref double useQty, ref double explQty, ref double availableSubAssyQty) {
			// Examples: need 10 with 4 available gives explode 6, use 4, remaining 0; need 3 with
			// 4 available gives use 3, remaining 1, explode 0; need 5 with -2 available gives
			// explode 7, use 0, remaining 0. A need equal to the stock is taken fully from stock.
			DALROTIXInfo.CurrentLogger.logInfo(itemName + ": Available " + availableSubAssyQty.ToString() + ", Needs " + explQty.ToString());
			if (explQty > availableSubAssyQty) {
				explQty = explQty - availableSubAssyQty;
				if (availableSubAssyQty < 0.0)
					useQty = 0.0;
				else
					useQty = availableSubAssyQty;
				availableSubAssyQty = 0.0;
			} else {
				useQty = explQty;
				availableSubAssyQty = availableSubAssyQty - useQty;
				explQty = 0.0;
			}
			DALROTIXInfo.CurrentLogger.logInfo("Explode: " + explQty.ToString() + ", Use: "  + useQty.ToString() + ", remaining available: " + availableSubAssyQty.ToString());
		}
		
		/// <summary>
		/// Needs session version 5.0. The assembly is referenced by name only, and the request
		/// carries today's date. result is the QuantityCanBuild value of the first
		/// ItemAssembliesCanBuildRet node, clamped to 0; if that node is absent, result stays 0
		/// while true is returned. Request failures are wrapped as 2201, parsing failures as 2202.
		/// </summary>
		public static bool BuildLimit(string assyName, Session inSession, out double result, out string message) {
			double reqVersion = 5.0;
			message = "";
			result = 0;
			if (!inSession.VersionTest(reqVersion)) {
				message = "This feature not available";
				return false;
			}
			XmlDocument xdocRequest;
			XmlElement xelmRequest;
			XmlDocument responseDoc;
			XmlNodeList returnNodeList;
			FullNameListID itemKey;
			DateTime thisDate;
			try {
				itemKey = new FullNameListID("", assyName);
				xdocRequest = inSession.MakeRequest("ItemAssembliesCanBuildQueryRq", out xelmRequest);
				inSession.AppendRequest(xdocRequest, xelmRequest, "ItemInventoryAssemblyRef", itemKey);
				thisDate = DateTime.Today;
				inSession.AppendRequest(xdocRequest, xelmRequest, "TxnDate", thisDate);
				if (!inSession.Response(xdocRequest, "ItemAssembliesCanBuildQueryRs", assyName, reqVersion, out responseDoc, out returnNodeList, out message)) {
					return false;
				}
			}
			catch (Exception xErr) {
				string err = string.Format("BuildLimit error: {0}, {1}", assyName, xErr.Message);
				throw new DALROTIXException(2201, err,xErr);
			}
			try {
				if ((returnNodeList.Count > 0) && returnNodeList.Item(0).Name.Equals("ItemAssembliesCanBuildRet")) {
					XmlNodeList returnChild = returnNodeList.Item(0).ChildNodes;
					foreach (XmlNode returnData in returnChild) {
						if (returnData.Name.Equals("QuantityCanBuild")) {
							result = DALROTIXConvert.Double(returnData.InnerText);
							if (result < 0)
								result = 0;
						}
					}
				}
			}
			catch (Exception xErr) {
				string err = "BuildLimit error: " + assyName + " : ";
				throw new DALROTIXException(2202, err, xErr);
			}
			return true;
		}
		#endregion Static methods

		#region static and private variables
		// ------------------------------------------------------------------
		// private variables
		// ------------------------------------------------------------------
		static SortedList<string, Item> _listItems = null;
		/// <summary>
		/// Holds BOMComponent objects, cast on read in AssemblyComponent and in the walk loops.
		/// </summary>
		private ArrayList componentList;
		/// <summary>
		/// haveComponents is set only by the XML constructor; updateComponents and useSubAssembly
		/// back the public properties.
		/// </summary>
		private bool haveComponents, updateComponents, useSubAssembly;
		/// <summary>
		/// Static, so every Assembly and every walk shares one table of sub-assembly stock; it is
		/// rebuilt only when null or when a walk starts with startup true.
		/// </summary>
		private static dtaSubAssembly dsSubAssembly;
		#endregion
	}

	/// <summary>
	/// One line of an assembly's bill of materials: a name, a ListID and a per-parent quantity. The
	/// Working fields are scratch values overwritten each time a walk visits the line, so they
	/// reflect the most recent walk only.
	/// </summary>
	public class BOMComponent : BaseFileObject {
		// -----------------------------------
		#region Constructors
		// Constructors
		// -----------------------------------
		public BOMComponent(string inName, string inID, double inQuantity, Session inSession) : base(inName, inSession) {
			// Quantity goes through its setter, so a negative value becomes 1.0 and a changed
			// value marks the object for update.
			Clear ();
			Quantity = inQuantity;
			SetID(inID);
		}
		
		/// <summary>
		/// Use when the item is already in a QB item object
		/// </summary>
		/// <param name="defItem">An item object</param> <param name="inQuantity">Quantity of component in the BOM</param>
		public BOMComponent(Item defItem, double inQuantity) : base(defItem.FullName, defItem.CurrentSession) {
			// Setting componentItem and Initialized here lets ComponentType report the item's type
			// without a walk.
			Clear ();
			Quantity = inQuantity;
			if (defItem != null) {
				SetID(defItem.ID);
				componentItem = defItem;
				Initialized = true;
			}
		}

		/// <summary>
		/// Initialize with all assembly data
		/// </summary>
		/// <param name="inData">An assembly node list from the XML input data</param> <param name="inSession">The current QB session object</param>
		public BOMComponent(XmlNode inData, Session inSession) : base ("", inSession) {
			// xmlOK becomes true only once the node is a non-empty ItemInventoryAssemblyLine, and
			// any exception while reading a child sets it back to false so TransferRest discards
			// the component. Quantity and the ListID and FullName inside ItemInventoryRef are
			// read; other children are ignored.
			Clear ();
			xmlOK = false;
			if (inData == null)
				return;
			if (! inData.HasChildNodes) 
				return;
			if (! inData.Name.Equals ("ItemInventoryAssemblyLine"))
				return;
			xmlOK = true;
			XmlNodeList inNodeList = inData.ChildNodes;
			foreach (XmlNode thisNode in inNodeList) {
				try {
					if (thisNode.Name.Equals("Quantity"))
						Quantity = xmlToDouble(thisNode.InnerText);
					else if (thisNode.Name.Equals("ItemInventoryRef") && thisNode.HasChildNodes) {
						XmlNodeList innerNodeList = thisNode.ChildNodes;
						foreach (XmlNode innerNode in innerNodeList) {
							if (innerNode.Name.Equals("ListID"))
								SetID(innerNode.InnerText);
							else if (innerNode.Name.Equals("FullName"))
								SetName(innerNode.InnerText);
						}
					}
				} catch (Exception catchErr) {
					DALROTIXInfo.CurrentLogger.logError(catchErr.Message);
					xmlOK = false;
				}
			}
		}
		#endregion Constructors
		
		// -----------------------------------
		#region Methods and Properties
		// Methods and Properties
		// -----------------------------------
		public override string ClassName() {
			return "Component";
		}
		
		// -----------------------------------
		#region Implement abstract methods
		// -----------------------------------
		protected override string QueryRequest() {
			// Empty request names and a null Query mean a component cannot be queried on its own.
			return "";
		}
		
		protected override string QueryResponse() {
			return "";
		}

		public override enObjectType ObjectType() {
			return enObjectType.enComponent;
		}
		
		protected override enObjectClass ObjectClass() {
			return enObjectClass.enGeneric;
		}
		
		protected override XmlNodeList Query(params Filter[] inFilter) {
			return null;
		}
		
		/// <summary>
		/// Adds nothing to base.Clear; the Working fields keep their values.
		/// </summary>
		protected override void Clear() {
			base.Clear();
		}
		
		#endregion Implement Abstract methods
		
		// -----------------------------------
		#region Class specific abstract members
		// Abstract members
		// -----------------------------------
		protected override void TransferIn(XmlNode inData) {
/* The product is never just a component by itself.  It will always be a product with a BOMComponent object.  
 *	The object need the TransferXML function, but doesn't want/need the Data component since this is only a fragment
 *	of another element. */
		}
		#endregion Class specific abstract members
		
		// -----------------------------------
		#region Getters/setters
		// Getters/setters
		// -----------------------------------
		public double Quantity {
			// The update status is raised only when the value differs, checked before clamping: a
			// negative value is stored as 1.0, so setting -2 on a quantity of 1.0 still marks an
			// update, while 0 is kept as is.
			get {return quantity;}
			set {
				if (value != quantity) {
					currentStatus = enUpdateStatus.enItemStatusUpdate;
				}
				quantity = value;
				if (quantity < 0)
					quantity = 1.0;
			}
		}
		
		/// <summary>
		/// Read by Assembly.TransferRest to decide whether the parsed line is kept.
		/// </summary>
		public bool XmlOK {
			get {return xmlOK;}
		}
		
		/// <summary>
		/// Used while walking through the assembly BOM.  The level of the individual component.
		/// </summary>
		/// <value></value>
		/// <returns>An integer</returns>
		public int WorkingLevel {
			get {return workingLevel;}
			set {workingLevel = value;}
		}
		
		/// <summary>
		/// Used while walking through the assembly BOM.  The item object for the individual component.
		/// </summary>
		/// <value></value>
		/// <returns>An Item object</returns>
		public Item ComponentItem {
			// A non-null item also sets Initialized; assigning null leaves Initialized as it was.
			get {return componentItem;}
			set {
				componentItem = value;
				if (value != null)
					Initialized = true;
			}
		}
		
		/// <summary>
		/// Used while walking through the assembly BOM.  The quantity required by the individual component.
		/// </summary>
		/// <value></value>
		/// <returns>A double</returns>
		public double WorkingQuantity {
			get {return workingQuantity;}
			set {workingQuantity = value;}
		}

		/// <summary>
		/// Used while walking through the assembly BOM.  The quantity required by the individual component from a single
		/// 	unit of the top parent.
		/// </summary>
		/// <value></value>
		/// <returns>A double</returns>
		public double SingleWorkingQuantity {
			get {return singleWorkingQuantity;}
			set {singleWorkingQuantity = value;}
		}
		
		/// <summary>
		/// If true, then this BOM is the lowest level that is listed.  In other words, it does not have any
		/// 	sub assemblies.
		/// </summary>
		/// <value></value>
		/// <returns>A boolean</returns>
		public bool WorkingLowest {
			get {return workingLowest;}
			set {workingLowest = value;}
		}
		#endregion Getters/setters

		// -----------------------------------
		#region Implement Abstract Methods and Properties
		// Implement Abstract Methods
		// -----------------------------------
		public override enQBProduct QBProductRequired() {
			// The only condition that might exist (QBFC 2.0/Q2001) won't be used
			// Possible condition would be to make QBXMLVersion 2.0 define Q2001
			return enQBProduct.enProductUnknown;
		}
		#endregion Implement Abstract Methods and Properties
		
		// -----------------------------------
		#region Non-standard methods
		// Non-standard methods
		// -----------------------------------
		public enObjectType ComponentType() {
			// Returns enNone until an item has been attached; AssyLevel writes the result into the
			// Type column.
			if (! Initialized || (componentItem == null)) {
				return enObjectType.enNone;
			}
			return componentItem.ObjectType();
		}
		#endregion Non-standard methods
		
		#endregion Methods and Properties
		
		// -----------------------------------
		#region Private variables
		// Private variables
		// -----------------------------------
		private double quantity;
		private Item componentItem;
		private bool xmlOK;
		private int workingLevel;
		private double workingQuantity;
		private double singleWorkingQuantity;
		/// <summary>
		/// Starts false and is set by the walks, which mark true for a line that is not exploded
		/// further.
		/// </summary>
		private bool workingLowest = false;
		#endregion Private variables
	}
}
