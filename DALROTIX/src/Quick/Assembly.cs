/*
 * Represents an inventory assembly item. It loads its component lines from query responses, sends
 * them in add and modify requests, and asks the server how many units can be built. Two recursive
 * walks expand the bill of materials. Explode posts each step to the static ExplodeResults and can
 * keep per-line detail records; AssyWalk fills a DALROTIXAssy dataset with one master row and one
 * row per component. Both derive each component's quantity from its parent's, can net it against
 * subassembly stock kept in a static table, and recurse through a new Assembly built from each
 * subassembly item. The stock table, yield settings, preloaded item list and ExplodeResults are
 * static, so they apply to every instance and must be set before a walk.
 */
namespace DALROTIX.Quick
{
    using DALROTIX;
    using DevExpress.Xpo;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    public class Assembly : Item
    {
        /// <summary>
        /// Holds BOMComponent objects. Clear replaces it with an empty list, while TransferRest and
        /// AddComponent append to it. A component's position here is the sequence used by
        /// ExplodeAssembly and UpdateXPO.
        /// </summary>
        private ArrayList componentList;
        /// <summary>
        /// Subassembly stock table shared by every Assembly and by both Explode and AssyWalk. Stock
        /// drawn in one walk stays drawn in the next, unless that walk is started with startup set
        /// or the table is still null.
        /// </summary>
        private static dtaSubAssembly dsSubAssembly = null;
        /// <summary>
        /// Detail records keyed by component sequence. ExplodeAssembly loads them for this assembly
        /// when ExplodeXPO is on, and UpdateXPO then reads and extends them.
        /// </summary>
        private SortedList<int, XPOBOMDetail> workingDetails;
        /// <summary>
        /// When set through ListItems, ExplodeFind looks components up here by full name instead of
        /// querying the session.
        /// </summary>
        private static SortedList<string, Item> _listItems = null;

        /// <summary>
        /// Starts with an empty component list and the assembly item type.
        /// </summary>
        public Assembly(Session inSession) : base(inSession)
        {
            this.Clear();
            this.ItemType = enObjectType.Assembly;
        }

        /// <summary>
        /// Builds an assembly from a query response node; GetItem and SortList create assemblies
        /// this way.
        /// </summary>
        protected Assembly(XmlNode inData, Session inSession) : base(inSession)
        {
            this.TransferIn(inData);
            this.ItemType = enObjectType.Assembly;
        }

        /// <summary>
        /// Copies the item's data and its serial. In AssyWalk, this means the component rows of a
        /// subassembly carry a ParentSerial equal to the ItemSerial of the row written for that
        /// subassembly.
        /// </summary>
        public Assembly(Item inItem) : base(inItem.CurrentSession)
        {
            this.TransferIn(inItem.Data);
            this.Serial = inItem.Serial;
        }

        /// <summary>
        /// Defaults: no YieldParm, so yield adjustment is off; the master quantity is not adjusted;
        /// and YieldRounding 5 is what gets passed to DALROTIXConvert.Rounding.
        /// </summary>
        static Assembly()
        {
            YieldIncludeMaster = false;
            YieldParm = null;
            YieldRounding = 5;
        }

        /// <summary>
        /// Appends without checking for duplicates, and the component's sequence in later walks is
        /// its position in the list.
        /// </summary>
        public void AddComponent(BOMComponent addComp)
        {
            this.componentList.Add(addComp);
        }

        /// <summary>
        /// Instance form of the static BuildLimit, using this assembly's full name and session.
        /// </summary>
        public bool BuildLimit(DateTime reqDate, out double result, out string message)
        {
            return BuildLimit(this.FullName, base.CurrentSession, reqDate, out result, out message);
        }

        /// <summary>
        /// How many units can be built as of today.
        /// </summary>
        public bool BuildLimit(out double result, out string message)
        {
            return BuildLimit(this.FullName, base.CurrentSession, DateTime.Today, out result, out message);
        }

        /// <summary>
        /// Resets the base fields and gives the assembly a new empty component list.
        /// </summary>
        protected override void Clear()
        {
            base.Clear();
            this.ClearComponentList();
        }

        public override string ClassName()
        {
            return "Assembly";
        }

        /// <summary>
        /// Reports 0 when the list is null, so AssemblyComponent and ExplodeAssembly treat a
        /// missing list as empty.
        /// </summary>
        public int ComponentCount
        {
            get
            {
                if (this.componentList != null)
                {
                    return this.componentList.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns null for an index outside 0..ComponentCount-1 or for an empty slot, so callers
        /// must handle null.
        /// </summary>
        public BOMComponent AssemblyComponent(int index)
        {
            if (((index < 0) || (index >= this.ComponentCount)) || (this.componentList[index] == null))
            {
                return null;
            }
            return (BOMComponent)this.componentList[index];
        }

        /// <summary>
        /// Stores a designator and note for the component at sequence loop and does nothing unless
        /// ExplodeXPO is on. It needs workingDetails loaded by an earlier ExplodeAssembly on this
        /// same instance, because the field is null until then.
        /// </summary>
        public void UpdateXPO(int loop, string designator, string note)
        {
            if (!ExplodeXPO)
            {
                return;
            }
            // An existing record is updated, stamped with this assembly's name and saved;
            // otherwise a new record is saved and added under that sequence.
            if (this.workingDetails.ContainsKey(loop))
            {
                this.workingDetails[loop].Designator = designator;
                this.workingDetails[loop].Note = note;
                this.workingDetails[loop].AssyID = this.FullName;
                this.workingDetails[loop].Save();
                return;
            }
            XPOBOMDetail xpoDetail = new XPOBOMDetail();
            xpoDetail.Designator = designator;
            xpoDetail.Note = note;
            xpoDetail.Sequence = loop;
            xpoDetail.AssyID = this.FullName;
            xpoDetail.Save();
            this.workingDetails.Add(loop, xpoDetail);
        }

        /// <summary>
        /// Opens a new results log, can restart item serials, applies master yield to
        /// startQuantity, and then runs ExplodeAssembly from level 0 with a per-unit quantity of 1.
        /// startup is passed by ref so the first call of a batch resets the shared stock table and
        /// later calls keep drawing it down.
        /// </summary>
        public virtual void Explode(bool reset, double startQuantity, bool fullLevel, ref bool startup)
        {
            if ((dsSubAssembly == null) || startup)
            {
                dsSubAssembly = new dtaSubAssembly();
            }
            startup = false;
            int loop = 0;
            // ExplodeResults is static and replaced on each call, so an earlier explode's results
            // are no longer reachable through it.
            ExplodeResults = new DALROTIXResult(string.Format("Explode {0}", this.FullName), "AssemblyExplode", CCRQParmCommon.ActiveCompanyParm.ApplicationParm);
            ExplodeResults.CommentHeading = "Action";
            ExplodeResults.ReferenceHeading = "Item Name";
            ExplodeResults.Option001Heading = "Quantity";
            ExplodeResults.Option002Heading = "BOM Qty";
            ExplodeResults.Option003Heading = "Required";
            ExplodeResults.Option004Heading = "On Hand";
            ExplodeResults.Option005Heading = "Build/Buy";
            // serialReset is static on Item, so reset restarts numbering for all items, not just
            // this assembly's tree.
            if (reset)
            {
                Item.serialReset();
            }
            base.serialBump();
            BOMComponent component = new BOMComponent(this, startQuantity);
            component.WorkingLevel = 0;
            component.WorkingQuantity = startQuantity;
            postResults(this, "Start Explode", startQuantity, "", "", "");
            // Master yield applies only when YieldParm is set and YieldIncludeMaster is true. The
            // divisor is this assembly's field mapped by YieldParm, and zero or a negative value
            // counts as 1. Example: a start of 10 with yield 0.8 gives 12.5 before rounding with
            // YieldRounding.
            if ((YieldParm != null) && YieldIncludeMaster)
            {
                double divisor = this.getFieldDouble(YieldParm.mapClassification());
                if (divisor <= 0.0)
                {
                    divisor = 1.0;
                }
                startQuantity = DALROTIXConvert.Rounding(enRoundingType.Nearest, YieldRounding, startQuantity / divisor);
                postResults(this, string.Format("Yield {0} changes start qty to:", divisor), startQuantity, "", "", "");
            }
            this.ExplodeAssembly(this.FullName, this, loop, startQuantity, 1.0, fullLevel);
        }

        /// <summary>
        /// Recursive step of Explode. For each component it finds the item, sets the working fields
        /// and posts a result line; with fullLevel it also nets subassembly stock and recurses into
        /// subassemblies that still need building. quantity is the parent's quantity to build, and
        /// singleQuantity is the parent's quantity per top unit.
        /// </summary>
        private void ExplodeAssembly(string mainAssyName, Assembly TopAssembly, int level, double quantity, double singleQuantity, bool fullLevel)
        {
            if (this.ComponentCount >= 1)
            {
                // level is a local copy, so every component here sits one level below the parent
                // and siblings share the same level.
                level++;
                if (ExplodeXPO)
                {
                    // Each assembly instance visited loads its own records, so recursing into a
                    // subassembly leaves this instance's set alone.
                    this.workingDetails = XPOBOMDetail.GetBOMDetail(this);
                }
                for (int loop = 0; loop < this.ComponentCount; loop++)
                {
                    BOMComponent comp = this.AssemblyComponent(loop);
                    // When the item cannot be found, the component is posted as failed and carried
                    // on with an empty Item so the walk continues.
                    Item item = this.ExplodeFind(comp);
                    if (item == null)
                    {
                        ExplodeResults.Post(ENLogRequest.WriteToLog, this.FullName, enResultStatus.Failed, string.Format("ExplodeAssembly cannot find item {0}", comp.FullName), new string[0]);
                        item = new Item(base.CurrentSession);
                    }
                    item.serialBump();
                    comp.ComponentItem = item;
                    // Example: building 10 of the top with component quantity 2 gives
                    // WorkingQuantity 20 and SingleWorkingQuantity 2. A grandchild with quantity 3
                    // under that subassembly gets SingleWorkingQuantity 6, whatever stock was
                    // netted along the way.
                    comp.SingleWorkingQuantity = singleQuantity * comp.Quantity;
                    comp.WorkingLevel = level;
                    comp.Sequence = loop;
                    comp.Designator = "";
                    comp.Note = "";
                    // This is the gross need at this level: the parent's quantity, already net of
                    // any stock the parent used, times the per-unit quantity.
                    comp.WorkingQuantity = quantity * comp.Quantity;
                    // Existing details supply the designator and note. A missing sequence gets a
                    // blank, unsaved record in the working set, which UpdateXPO later fills in and
                    // saves.
                    if (ExplodeXPO)
                    {
                        if (this.workingDetails.ContainsKey(loop))
                        {
                            comp.Designator = this.workingDetails[loop].Designator;
                            comp.Note = this.workingDetails[loop].Note;
                        }
                        else
                        {
                            XPOBOMDetail xpoDetail = new XPOBOMDetail();
                            xpoDetail.Designator = "";
                            xpoDetail.Note = "";
                            xpoDetail.Sequence = loop;
                            this.workingDetails.Add(loop, xpoDetail);
                        }
                    }
                    postResults(item, string.Format("Component of {0} level {1}", this.FullName, level), quantity, comp.Quantity.ToString(), comp.WorkingQuantity.ToString(), "");
                    // Only assemblies are expanded, and only with fullLevel. Anything else is
                    // treated as a lowest-level part consumed at its full working quantity.
                    if (fullLevel && (item.ObjectType() == enObjectType.Assembly))
                    {
                        double useQty = 0.0;
                        double explQty = comp.WorkingQuantity;
                        // With UseSubAssembly, the shared stock table splits the requirement into
                        // useQty, taken from subassembly stock, and explQty, still to be built.
                        // Without it, useQty stays 0 and the whole requirement is exploded.
                        if (this.UseSubAssembly)
                        {
                            // The name goes through SearchString before being quoted into the
                            // DataTable.Select filter.
                            string selector = string.Format("FullName = '{0}'", DALROTIXConvert.SearchString(comp.FullName));
                            dtaSubAssembly.SubAssemblyRow[] rows = (dtaSubAssembly.SubAssemblyRow[])dsSubAssembly.SubAssembly.Select(selector);
                            // The first time a subassembly is seen, its row is seeded with its
                            // quantity on hand; later sightings draw from whatever earlier
                            // components left.
                            if (rows.Length < 1)
                            {
                                dtaSubAssembly.SubAssemblyRow row = dsSubAssembly.SubAssembly.NewSubAssemblyRow();
                                row.FullName = comp.FullName;
                                row.QtyStart = comp.ComponentItem.QuantityOnHand;
                                double availableSubAssyQty = comp.ComponentItem.QuantityOnHand;
                                CalcQty(comp.FullName, out useQty, ref explQty, ref availableSubAssyQty);
                                row.QtyRemain = availableSubAssyQty;
                                dsSubAssembly.SubAssembly.Rows.Add(row);
                            }
                            else
                            {
                                double availableSubAssyQty = rows[0].QtyRemain;
                                CalcQty(comp.FullName, out useQty, ref explQty, ref availableSubAssyQty);
                                rows[0].QtyRemain = availableSubAssyQty;
                            }
                            ExplodeResults.Post(ENLogRequest.ResultsOnly, item.FullName, enResultStatus.Successful, "Use subassembly qty:", new string[] { useQty.ToString()});
                        }
                        // A subassembly with nothing to use or build, such as one with zero
                        // quantity, posts nothing more and is not passed to ExplodeWorkLevel.
                        if ((explQty > 0.0) || (useQty > 0.0))
                        {
                            if (explQty > 0.0)
                            {
                                comp.WorkingLowest = false;
                                postResults(item, "Explode subassembly to build", quantity, "", "", explQty.ToString());
                                // Subassembly yield divides only the quantity still to build, and
                                // a yield of zero or less counts as 1. Example: building 15 with
                                // yield 0.75 gives 20 before rounding.
                                if (YieldParm != null)
                                {
                                    if (item.Yield <= 0.0)
                                    {
                                        item.Yield = 1.0;
                                    }
                                    if (item.Yield != 1.0)
                                    {
                                        explQty = DALROTIXConvert.Rounding(enRoundingType.Nearest, YieldRounding, explQty / item.Yield);
                                        postResults(item, string.Format("Subassembly yield is {0}, change requirement to", item.Yield), quantity, " ", " ", explQty.ToString());
                                    }
                                }
                            }
                            else
                            {
                                comp.WorkingLowest = true;
                            }
                            if (useQty > 0.0)
                            {
                                postResults(item, "Consume Available subassembly", quantity, "", "", useQty.ToString());
                            }
                            // ExplodeWorkLevel is an empty hook here; overrides receive the gross
                            // working quantity and the quantity still to build.
                            this.ExplodeWorkLevel(mainAssyName, comp, comp.WorkingQuantity, explQty, fullLevel, level);
                            if (explQty > 0.0)
                            {
                                // Recurses through a new Assembly built from the found item, with
                                // explQty as its quantity, so stock used at this level reduces
                                // every requirement below it.
                                Assembly upItem = this.ExplodeUpLevel(item, level);
                                upItem.UseSubAssembly = this.UseSubAssembly;
                                // Skips recursion when the subassembly is the top assembly itself.
                                if (TopAssembly.FullName != upItem.FullName)
                                {
                                    upItem.ExplodeAssembly(mainAssyName, TopAssembly, level, explQty, comp.SingleWorkingQuantity, fullLevel);
                                }
                            }
                        }
                    }
                    else
                    {
                        comp.WorkingLowest = true;
                        this.ExplodeWorkLevel(mainAssyName, comp, comp.WorkingQuantity, 0.0, fullLevel, level);
                        postResults(item, "Consume raw item", quantity, "", "", comp.WorkingQuantity.ToString());
                    }
                }
            }
            // Set even when the assembly has no components.
            base.Initialized = true;
        }

        /// <summary>
        /// Walks the bill of materials for startQuantity units into dsTreeData (a new one when
        /// null): this assembly as a MasterData row and each component, at every level with
        /// fullLevel, as an AssyData row. startup (or no table yet) starts a new subassembly stock
        /// table and is then cleared; reset restarts the item serials.
        /// </summary>
        public virtual DALROTIXAssy AssyWalk(bool reset, double startQuantity, bool fullLevel, DALROTIXAssy dsTreeData, ref bool startup)
        {
            int xLevel = 0;
            if ((dsSubAssembly == null) || startup)
            {
                dsSubAssembly = new dtaSubAssembly();
            }
            startup = false;
            DALROTIXInfo.CurrentLogger.logInfo("Start walking: " + this.FullName + ", " + startQuantity.ToString());
            // Passing the same dataset to several walks collects them together, with each walk
            // adding its own MasterData row.
            if (dsTreeData == null)
            {
                dsTreeData = new DALROTIXAssy();
            }
            DALROTIXAssy.MasterDataRow xMaster = dsTreeData.MasterData.NewMasterDataRow();
            // Each mapping of type enDataField copies this item's mapped field into the MasterData
            // column named by OptionValue. A failing mapping, such as a column the table lacks, is
            // logged and skipped so the other mappings still apply.
            ParmletQValue[] customFields = GetCustomFieldMaps();
            if (customFields != null)
            {
                foreach (ParmletQValue thisFld in customFields)
                {
                    try
                    {
                        if (thisFld.OptionType == enQParmUserType.enDataField)
                        {
                            string tmpFld = this.getField(thisFld.mapClassification());
                            string newFld = thisFld.OptionValue;
                            xMaster[newFld] = tmpFld;
                        }
                    }
                    catch (Exception catchErr)
                    {
                        DALROTIXInfo.CurrentLogger.logError(catchErr.Message);
                    }
                }
            }
            xMaster.ItemID = this.FullName;
            xMaster.Description = this.Description;
            xMaster.SalesPrice = this.SalesPrice;
            xMaster.AverageCost = this.AverageCost;
            xMaster.PreferredVendor = this.PreferredVendorName;
            xMaster.ItemCost = this.PurchaseCost;
            xMaster.QuantityOnHand = this.QuantityOnHand;
            xMaster.ReorderBuildPoint = this.ReorderBuildPoint;
            xMaster.PurchaseDescription = this.PurchaseDescription;
            xMaster.QuantityOnPO = this.QuantityOnOrder;
            xMaster.QuantityOnSO = this.QuantityOnSaleOrder;
            xMaster.IsActive = this.IsActive;
            xMaster.ManPartNumber = this.ManufacturersPartNumber;
            dsTreeData.MasterData.Rows.Add(xMaster);
            if (reset)
            {
                Item.serialReset();
            }
            base.serialBump();
            BOMComponent thisComponent = new BOMComponent(this, startQuantity);
            thisComponent.WorkingLevel = 0;
            thisComponent.WorkingQuantity = startQuantity;
            // Starts at level 0, which AssyExplode treats as the top and where it forces the
            // per-unit quantity to 1.
            this.AssyExplode(this.FullName, this, xLevel, startQuantity, 1.0, dsTreeData, fullLevel);
            return dsTreeData;
        }

        /// <summary>
        /// The recursive step of AssyWalk. TopAssembly is only there to stop the walk when an item
        /// uses itself as a component, directly or through a subassembly.
        /// </summary>
        protected void AssyExplode(string mainAssyName, Assembly TopAssembly, int level, double quantity, double singleQuantity, DALROTIXAssy dsTreeData, bool fullLevel)
        {
            // A null or empty component list ends this branch without adding rows and, unlike
            // ExplodeAssembly, without setting Initialized.
            if (this.componentList == null)
            {
                return;
            }
            if (this.componentList.Count < 1)
            {
                return;
            }
            if (level == 0)
            {
                singleQuantity = 1.0;
            }
            DALROTIXInfo.CurrentLogger.logInfo(this.FullName + ", " + quantity.ToString());
            level++;
            foreach (BOMComponent thisComponent in this.componentList)
            {
                // Unlike ExplodeFind, every component is queried by ListID here: ListItems is
                // ignored and Yield is never set, so yield does not affect this walk.
                Item compItem = new Item(base.CurrentSession);
                compItem.serialBump();
                // A component that cannot be found is logged and still listed, using an empty
                // item. The component's ID is its ListID.
                if (!compItem.Find(new Filter(enFilterType.ListID, thisComponent.ID), new Filter(new DALROTIXGuidCustom())))
                {
                    DALROTIXInfo.CurrentLogger.logError(string.Format("{0}, item not found in assembly explosion", thisComponent.ID));
                }
                thisComponent.ComponentItem = compItem;
                // Same quantity rules as ExplodeAssembly: the gross need comes from the parent's
                // quantity to build, and the per-top-unit quantity from the parent's own per-unit
                // quantity.
                thisComponent.WorkingQuantity = quantity * thisComponent.Quantity;
                thisComponent.SingleWorkingQuantity = singleQuantity * thisComponent.Quantity;
                thisComponent.WorkingLevel = level;
                if (fullLevel && (compItem.ObjectType() == enObjectType.Assembly))
                {
                    // It's an assembly, continue to walk
                    double useQty = 0;
                    double explQty = thisComponent.WorkingQuantity;
                    // Without UseSubAssembly, useQty stays 0 and explQty is the full requirement.
                    if (this.UseSubAssembly)
                    {
                        string xFind = string.Format("FullName = '{0}'", DALROTIXConvert.SearchString(thisComponent.FullName));
                        // The stock table is static, so remaining subassembly stock carries across
                        // every branch of the walk and across later walks until startup is set
                        // again; the same subassembly used twice draws down one shared balance.
                        dtaSubAssembly.SubAssemblyRow[] xRow = (dtaSubAssembly.SubAssemblyRow[])dsSubAssembly.SubAssembly.Select(xFind);
                        // First time this subassembly is seen, its starting stock is its quantity
                        // on hand.
                        if (xRow.Length < 1)
                        {
                            dtaSubAssembly.SubAssemblyRow newRow = dsSubAssembly.SubAssembly.NewSubAssemblyRow();
                            newRow.FullName = thisComponent.FullName;
                            newRow.QtyStart = thisComponent.ComponentItem.QuantityOnHand;
                            double availableSubAssyQty = thisComponent.ComponentItem.QuantityOnHand;
                            WalkQty(thisComponent.FullName, ref useQty, ref explQty, ref availableSubAssyQty);
                            newRow.QtyRemain = availableSubAssyQty;
                            dsSubAssembly.SubAssembly.Rows.Add(newRow);
                            DALROTIXInfo.CurrentLogger.logInfo(string.Format("New row for {0}: QtyRemain {1}", thisComponent.FullName, availableSubAssyQty));
                        }
                        else
                        {
                            double availableSubAssyQty = xRow[0].QtyRemain;
                            DALROTIXInfo.CurrentLogger.logInfo(string.Format("Existing row for {0}: QtyRemain available {1}", thisComponent.FullName, availableSubAssyQty));
                            WalkQty(thisComponent.FullName, ref useQty, ref explQty, ref availableSubAssyQty);
                            xRow[0].QtyRemain = availableSubAssyQty;
                            DALROTIXInfo.CurrentLogger.logInfo(string.Format("Existing row for {0}: QtyRemain after calc {1}", thisComponent.FullName, availableSubAssyQty));
                        }
                    }
                    // A subassembly fully covered by stock is still listed, but marked lowest and
                    // not walked further.
                    if ((explQty > 0) || (useQty > 0))
                    {
                        if (explQty > 0)
                        {
                            thisComponent.WorkingLowest = false;
                        }
                        else
                        {
                            thisComponent.WorkingLowest = true;
                        }
                        // For a subassembly, AssyLevel receives useQty as QtyRequired, so the
                        // row's QuantityExtended shows the part taken from stock, which is 0 when
                        // UseSubAssembly is off.
                        this.AssyLevel(mainAssyName, thisComponent, useQty, explQty, dsTreeData, fullLevel, level);
                        if (explQty > 0)
                        {
                            // The new Assembly keeps compItem's serial, so its component rows link
                            // back to this row through ParentSerial.
                            Assembly upLevelAssembly = this.AssyUpLevel(compItem, level);
                            upLevelAssembly.UseSubAssembly = this.UseSubAssembly;
                            if (TopAssembly.FullName != upLevelAssembly.FullName)
                            {
                                upLevelAssembly.AssyExplode(mainAssyName, TopAssembly, level, explQty, thisComponent.SingleWorkingQuantity, dsTreeData, fullLevel);
                            }
                        }
                    }
                }
                else
                {
                    thisComponent.WorkingLowest = true;
                    // A lowest-level part's row shows its full working quantity.
                    this.AssyLevel(mainAssyName, thisComponent, thisComponent.WorkingQuantity, 0, dsTreeData, fullLevel, level);
                }
            }
            base.Initialized = true;
        }

        /// <summary>
        /// Hook for subclasses to supply the assembly walked for a subassembly; the default copies
        /// the found item's data and serial.
        /// </summary>
        protected virtual Assembly AssyUpLevel(Item compItem, int level)
        {
            return new Assembly(compItem);
        }

        /// <summary>
        /// Adds the component's AssyData row under this assembly.
        /// </summary>
        protected virtual void AssyLevel(string mainAssyName, BOMComponent comp, double QtyRequired, double QtyToBuild, DALROTIXAssy dsTreeData, bool fullLevel, int level)
        {
            DALROTIXAssy.AssyDataRow xMaster = dsTreeData.AssyData.NewAssyDataRow();
            // Same custom field mapping as AssyWalk, but read from the component's item, and a
            // failing field does not stop the row from being added.
            ParmletQValue[] customFields = GetCustomFieldMaps();
            if (customFields != null)
            {
                foreach (ParmletQValue thisFld in customFields)
                {
                    try
                    {
                        if (thisFld.OptionType == enQParmUserType.enDataField)
                        {
                            string tmpFld = comp.ComponentItem.getField(thisFld.mapClassification());
                            string newFld = thisFld.OptionValue;
                            xMaster[newFld] = tmpFld;
                        }
                    }
                    catch (Exception catchErr)
                    {
                        DALROTIXInfo.CurrentLogger.logError(catchErr.Message);
                    }
                }
            }
            // MasterItemID groups every row under the walk's top assembly, while ParentID and
            // ParentSerial link each row to the assembly one level up.
            xMaster.MasterItemID = mainAssyName;
            xMaster.ItemID = comp.ComponentItem.FullName;
            xMaster.ParentID = this.FullName;
            xMaster.ItemSerial = comp.ComponentItem.Serial.ToString();
            xMaster.ParentSerial = this.Serial.ToString();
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
            // LevelText is the level padded with leading dots to level+1 characters, so level 3
            // gives "...3". From level 10 a plus sign is added, so level 12 gives ten dots
            // followed by "+12".
            if (comp.WorkingLevel < 10)
            {
                xMaster.LevelText = comp.WorkingLevel.ToString().PadLeft(comp.WorkingLevel + 1, '.');
            }
            else
            {
                xMaster.LevelText = ("+" + comp.WorkingLevel.ToString()).PadLeft(comp.WorkingLevel + 1, '.');
            }
            dsTreeData.AssyData.Rows.Add(xMaster);
            DALROTIXInfo.CurrentLogger.logInfo(comp.ComponentItem.FullName + " Require: " + QtyRequired.ToString());
        }

        /// <summary>
        /// CalcQty of AssyWalk, which writes to the log rather than to ExplodeResults. Example:
        /// needs 5, stock 2 gives explode 3, use 2, remaining 0; a negative stock counts as zero
        /// used.
        /// </summary>
        private static void WalkQty(string itemName, ref double useQty, ref double explQty, ref double availableSubAssyQty)
        {
            DALROTIXInfo.CurrentLogger.logInfo(itemName + ": Available " + availableSubAssyQty.ToString() + ", Needs " + explQty.ToString());
            if (explQty > availableSubAssyQty)
            {
                explQty = explQty - availableSubAssyQty;
                if (availableSubAssyQty < 0.0)
                {
                    useQty = 0.0;
                }
                else
                {
                    useQty = availableSubAssyQty;
                }
                availableSubAssyQty = 0.0;
            }
            else
            {
                // When stock covers the need, all of it is taken from stock. Example: need 5 with
                // stock 7 gives use 5, remaining 2 and explode 0.
                useQty = explQty;
                availableSubAssyQty = availableSubAssyQty - useQty;
                explQty = 0.0;
            }
            DALROTIXInfo.CurrentLogger.logInfo("Explode: " + explQty.ToString() + ", Use: " + useQty.ToString() + ", remaining available: " + availableSubAssyQty.ToString());
        }

        /// <summary>
        /// Without ListItems, it queries by ListID and sets Yield from YieldParm, with zero or less
        /// becoming 1. With ListItems set, it looks the item up by full name and leaves Yield
        /// alone. It returns null when nothing is found.
        /// </summary>
        private Item ExplodeFind(BOMComponent comp)
        {
            Item item;
            if (_listItems == null)
            {
                item = new Item(base.CurrentSession);
                if (item.Find(new Filter[] { new Filter(enFilterType.ListID, comp.ID), new Filter(new DALROTIXGuidCustom())}))
                {
                    if (YieldParm != null)
                    {
                        item.Yield = item.getFieldDouble(YieldParm.mapClassification());
                        if (item.Yield <= 0.0)
                        {
                            item.Yield = 1.0;
                        }
                    }
                    return item;
                }
                return null;
            }
            item = Item.ListFind(comp.FullName, _listItems);
            return item;
        }

        /// <summary>
        /// Subclass hook like AssyUpLevel, used by ExplodeAssembly for each subassembly that needs
        /// building.
        /// </summary>
        protected virtual Assembly ExplodeUpLevel(Item compItem, int level)
        {
            return new Assembly(compItem);
        }

        /// <summary>
        /// Empty hook called for every component Explode reaches; QtyToBuild is 0 for lowest-level
        /// parts.
        /// </summary>
        protected virtual void ExplodeWorkLevel(string mainAssyName, BOMComponent comp, double QtyRequired, double QtyToBuild, bool fullLevel, int level)
        {
        }

        /// <summary>
        /// When true, ExplodeAssembly and UpdateXPO read and write per-line detail records. It is
        /// static, so it applies to every assembly.
        /// </summary>
        public static bool ExplodeXPO { get; set; }

        /// <summary>
        /// Posts one row in the column order set up by Explode: Quantity, BOM Qty, Required, On
        /// Hand, Build/Buy. ExplodeResults must already exist, and only Explode creates it.
        /// </summary>
        protected static void postResults(Item theItem, string comment, double quantity, string bomquantity, string required, string buildbuy)
        {
            ExplodeResults.Post(ENLogRequest.ResultsOnly, theItem.FullName, enResultStatus.Successful, comment, new string[] { quantity.ToString(), bomquantity, required, theItem.QuantityOnHand.ToString(), buildbuy });
        }

        /// <summary>
        /// Same arithmetic as WalkQty, except that useQty is an out parameter and the values before
        /// and after are posted to ExplodeResults. Example: need 20 with stock 5 gives explode 15,
        /// use 5 and remaining 0.
        /// </summary>
        private static void CalcQty(string itemName, out double useQty, ref double explQty, ref double availableSubAssyQty)
        {
            ExplodeResults.Post(ENLogRequest.ResultsOnly, itemName, enResultStatus.Successful, "Calcqty needs,available", new string[] { explQty.ToString(), availableSubAssyQty.ToString() });
            if (explQty > availableSubAssyQty)
            {
                explQty = explQty - availableSubAssyQty;
                if (availableSubAssyQty < 0.0)
                {
                    useQty = 0.0;
                }
                else
                {
                    useQty = availableSubAssyQty;
                }
                availableSubAssyQty = 0.0;
            }
            else
            {
                useQty = explQty;
                availableSubAssyQty -= useQty;
                explQty = 0.0;
            }
            ExplodeResults.Post(ENLogRequest.ResultsOnly, itemName, enResultStatus.Successful, "Calcqty use, explode", new string[] { useQty.ToString(), " ", " ", explQty.ToString() });
        }

        /// <summary>
        /// Returns null when the name is not a key of the list.
        /// </summary>
        public static Assembly ListFind(string fullItemName, SortedList<string, Assembly> list)
        {
            Assembly item;
            if (list.TryGetValue(fullItemName, out item))
            {
                return item;
            }
            return null;
        }

        /// <summary>
        /// Requires session version 5.0; below that it returns false with a message and a result of
        /// 0.
        /// </summary>
        public static bool BuildLimit(string assyName, Session inSession, DateTime reqDate, out double result, out string message)
        {
            double CoreVersion = 5.0;
            message = "";
            result = 0.0;
            if (!inSession.VersionTest(CoreVersion))
            {
                message = "This feature not available";
                return false;
            }
            XmlDocument xdocResponse;
            XmlNodeList xnlResponse;
            try
            {
                var assyId = new FullNameListID("", assyName);
                XmlElement xroot;
                XmlDocument xdoc2 = inSession.MakeRequest("ItemAssembliesCanBuildQueryRq", out xroot);
                Session.AppendRequest(xdoc2, xroot, "ItemInventoryAssemblyRef", assyId);
                Session.AppendRequest(xdoc2, xroot, "TxnDate", reqDate);
                // A failed response returns false with the session's message. Exceptions while
                // building or sending the request are rethrown as DALROTIXException with code
                // 0x899, and parsing errors with 0x89a.
                if (!inSession.Response(xdoc2, "ItemAssembliesCanBuildQueryRs", assyName, CoreVersion, out xdocResponse, out xnlResponse, out message))
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                string msg = string.Format("BuildLimit error: {0}, {1}", assyName, error.Message);
                throw new DALROTIXException(0x899, msg, error);
            }

            try
            {
                XmlNodeList childList;
                // Only a first node named ItemAssembliesCanBuildRet is read. Without it, or
                // without QuantityCanBuild, result stays 0 and the method still returns true; a
                // negative quantity is reported as 0.
                if ((xnlResponse.Count > 0) && xnlResponse.Item(0).Name.Equals("ItemAssembliesCanBuildRet"))
                {
                    childList = xnlResponse.Item(0).ChildNodes;
                    foreach (XmlNode node in childList)
                    {
                        if (node.Name.Equals("QuantityCanBuild"))
                        {
                            result = xmlToDouble(node.InnerText);
                            if (result < 0.0)
                            {
                                result = 0.0;
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                string msg = string.Format("BuildLimit error: {0} : ", assyName);
                throw new DALROTIXException(0x89a, msg, error);
            }

            return true;
        }

        /// <summary>
        /// Add requests are sent with version 2.0 and modify requests with 3.0.
        /// </summary>
        protected override bool AddOrUpdate(bool addIt, out string message)
        {
            if (addIt)
            {
                return base.ItemAddUpdate(addIt, 2.0, "ItemInventoryAssemblyAddRq", "ItemInventoryAssemblyAdd", "ItemInventoryAssemblyAddRs", "ItemInventoryAssemblyRet", out message);
            }
            return base.ItemAddUpdate(addIt, 3.0, "ItemInventoryAssemblyModRq", "ItemInventoryAssemblyMod", "ItemInventoryAssemblyModRs", "ItemInventoryAssemblyRet", out message);
        }

        /// <summary>
        /// Appends the assembly's fields to an add or modify request. UnitOfMeasureSetRef is sent
        /// only from qbVersion7, IncomeAccountRef is sent on every add but on a modify only from
        /// qbVersion7, and BuildPoint is sent only when a reorder point is set.
        /// </summary>
        protected override void ItemAddUpdateRest(bool addIt, XmlDocument xdocRequest, XmlElement xelmRequest)
        {
            Session.AppendRequest(xdocRequest, xelmRequest, "ParentRef", base.fldParent);
            if (this.localSession.SupportedVersionNo >= qbVersion7)
            {
                Session.AppendRequest(xdocRequest, xelmRequest, "UnitOfMeasureSetRef", base.fldUnitOfMeasureRef);
            }
            Session.AppendRequest(xdocRequest, xelmRequest, "SalesTaxCodeRef", base.fldSalesTaxCode);
            this.localSession.AppendRequest(xdocRequest, xelmRequest, "SalesDesc", this.Description);
            Session.AppendRequest(xdocRequest, xelmRequest, "SalesPrice", base.fldSalesPrice);
            if (addIt || (this.localSession.SupportedVersionNo >= qbVersion7))
            {
                Session.AppendRequest(xdocRequest, xelmRequest, "IncomeAccountRef", base.fldIncomeAccount);
            }
            this.localSession.AppendRequest(xdocRequest, xelmRequest, "PurchaseDesc", this.PurchaseDescription);
            Session.AppendRequest(xdocRequest, xelmRequest, "PurchaseCost", this.PurchaseCost);
            Session.AppendRequest(xdocRequest, xelmRequest, "COGSAccountRef", base.fldCOGSAccount);
            Session.AppendRequest(xdocRequest, xelmRequest, "PrefVendorRef", base.fldPreferredVendorRef);
            Session.AppendRequest(xdocRequest, xelmRequest, "AssetAccountRef", this.AssetAccount);
            if (this.HasReorderBuildPoint)
            {
                Session.AppendRequest(xdocRequest, xelmRequest, "BuildPoint", this.ReorderBuildPoint);
            }
            // Component lines are sent only when UpdateComponents is set. An empty list sends
            // ClearItemsInGroup true; otherwise each component becomes one
            // ItemInventoryAssemblyLine with its BaseID and quantity.
            if (this.UpdateComponents)
            {
                if (this.componentList.Count == 0)
                {
                    this.localSession.AppendRequest(xdocRequest, xelmRequest, "ClearItemsInGroup", "true");
                }
                else
                {
                    foreach (BOMComponent component in this.componentList)
                    {
                        XmlElement elmAssemblyLine = xdocRequest.CreateElement("ItemInventoryAssemblyLine");
                        xelmRequest.AppendChild(elmAssemblyLine);
                        Session.AppendRequest(xdocRequest, elmAssemblyLine, "ItemInventoryRef", component.BaseID);
                        Session.AppendRequest(xdocRequest, elmAssemblyLine, "Quantity", component.Quantity);
                    }
                }
            }
        }

        /// <summary>
        /// Assembly queries need qbVersion2, or qbVersion3 for a Canadian session.
        /// </summary>
        protected override System.Xml.XmlNodeList Query(params Filter[] inFilter)
        {
            double MinLevel = qbVersion2;
            if (this.localSession.IsCanada)
            {
                MinLevel = qbVersion3;
            }
            return base.Query(MinLevel, inFilter);
        }

        protected override string QueryRequest()
        {
            return "ItemInventoryAssemblyQueryRq";
        }

        protected override string QueryResponse()
        {
            return "ItemInventoryAssemblyQueryRs";
        }

        /// <summary>
        /// Set per instance and copied to each subassembly walked, so one setting covers the whole
        /// walk.
        /// </summary>
        public bool UseSubAssembly { get; set; }

        /// <summary>
        /// Field mapping that holds an item's yield; null turns all yield adjustment off.
        /// </summary>
        public static ParmletQValue YieldParm { get; set; }

        public static bool YieldIncludeMaster { get; set; }

        public static int YieldRounding { get; set; }

        public static DALROTIXResult ExplodeResults { get; private set; }

        /// <summary>
        /// Write-only: a non-null list makes ExplodeFind use it instead of querying, and null
        /// switches querying back on.
        /// </summary>
        public static SortedList<string, Item> ListItems
        {
            set
            {
                _listItems = value;
            }
        }

        /// <summary>
        /// Must be true for ItemAddUpdateRest to send component lines or clear them.
        /// </summary>
        public bool UpdateComponents { get; set; }

        public override enObjectType ObjectType()
        {
            return base.ItemType;
        }

        protected override enObjectClass ObjectClass()
        {
            return enObjectClass.List;
        }

        /// <summary>
        /// Creates an Assembly from a response node.
        /// </summary>
        protected override Item GetItem(XmlNode inData, Session localSession)
        {
            return new Assembly(inData, localSession);
        }

        public override DALROTIXQuickItem.ItemDataRow ItemRow(DALROTIXQuickItem dsItem, int loop)
        {
            return base.ItemRow(dsItem, loop);
        }

        /// <summary>
        /// Only ItemInventoryAssemblyLine nodes add components, and a line whose XmlOK is false is
        /// dropped.
        /// </summary>
        protected override void TransferRest(XmlNode xnodeRet)
        {
            if (xnodeRet.Name.Equals("ItemInventoryAssemblyLine"))
            {
                BOMComponent comp = new BOMComponent(xnodeRet, this.CurrentSession);
                if (comp.XmlOK)
                {
                    this.componentList.Add(comp);
                }
            }
        }

        public void ClearComponentList()
        {
            this.componentList = new ArrayList();
        }

        /// <summary>
        /// Each returned node becomes an Assembly keyed by full name. A node that fails to load, or
        /// repeats a name already added, throws inside the loop and is logged and skipped, so the
        /// first one wins. A failing query is rethrown as DALROTIXException.
        /// </summary>
        public SortedList<string, Assembly> SortList(params Filter[] qryFilter)
        {
            SortedList<string, Assembly> sortList = new SortedList<string, Assembly>();
            try
            {
                XmlNodeList list = this.Query(qryFilter);
                if (list != null)
                {
                    for (int loop = 0; loop < list.Count; loop++)
                    {
                        try
                        {
                            Assembly item = new Assembly(list[loop], this.localSession);
                            sortList.Add(item.FullName, item);
                        }
                        catch (Exception error)
                        {
                            DALROTIXInfo.CurrentLogger.logError(error.Message);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw new DALROTIXException(this, 0, string.Format("Cannot create a sorted list of assembly items: {0}", error.Message), error);
            }
            return sortList;
        }

        /// <summary>
        /// Same version 5.0 test that BuildLimit makes before querying.
        /// </summary>
        public static bool CanBuild(Session inSession)
        {
            return inSession.VersionTest(5.0);
        }
    }
}
