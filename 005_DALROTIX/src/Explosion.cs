/*
 * Explodes an assembly's bill of materials into a DALROTIXAssy dataset for display. Explode first
 * records the top item as a MasterData row, then hands over to the base Assembly explosion.
 * ExplodeWorkLevel adds one AssyData row per component, and ExplodeUpLevel creates child Explosion
 * objects that share the same dataset, so every level lands in one tree. Custom field mappings are
 * read once into a static array that all instances share, and they are applied to both row kinds
 * before the fixed columns are filled.
 */
using System;
using System.Resources;

using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Summary description for Explosion.
    /// </summary>
    public class Explosion : Quick.Assembly
    {
        // Storage of data for display
        // An Assembly can already exist, and we just want to
        // Transfer in the data and explode it

        DALROTIXAssy dsTreeData;
        /// <summary>
        /// Shared by all instances. It is loaded by the first constructor call that finds it null
        /// and is then kept; if that lookup returns null, a later constructor tries again.
        /// </summary>
        private static ParmletQValue[] custMaps;

        public Explosion(Session inSession, DALROTIXAssy inTreeData)
            : base(inSession)
        {
            // A null dataset is replaced with a new empty one, so rows always have a target.
            if (inTreeData == null)
                this.dsTreeData = new DALROTIXAssy();
            else
                this.dsTreeData = inTreeData;

            // Grab the mappings once
            if (custMaps == null)
                custMaps = GetCustomFieldMaps();
        }

        public override void Explode(bool reset, double startQuantity, bool fullLevel, ref bool startup)
        {
            // Override the mapping of the item being picked
            DALROTIXAssy.MasterDataRow mapRow = dsTreeData.MasterData.NewMasterDataRow();
            if (custMaps != null)
            {
                // Each CustomBuildMap entry copies this item's field, chosen by mapClassification,
                // into the column named by OptionValue. A failing entry, such as one naming a
                // column the row lacks, is logged and skipped so the remaining entries still
                // apply.
                foreach (ParmletQValue parm in custMaps)
                {
                    try
                    {
                        if (((enQParmUserType)parm.OptionType) == enQParmUserType.CustomBuildMap)
                        {
                            string sourceText = getField((FieldMap)parm.mapClassification());
                            string destText = parm.OptionValue;
                            mapRow[destText] = sourceText;
                        }
                    }
                    catch (Exception e)
                    {
                        DALROTIXInfo.CurrentLogger.logError(e.Message);
                    }
                }
            }

            // The fixed columns are set after the mappings, so a mapping that targets one of these
            // columns is overwritten here.
            mapRow.ItemID = this.FullName;
            mapRow.Description = this.Description;
            mapRow.SalesPrice = this.SalesPrice;
            mapRow.AverageCost = this.AverageCost;
            mapRow.PreferredVendor = this.PreferredVendorName;
            mapRow.ItemCost = this.PurchaseCost;
            mapRow.QuantityOnHand = this.QuantityOnHand;
            mapRow.ReorderBuildPoint = this.ReorderBuildPoint;
            mapRow.PurchaseDescription = this.PurchaseDescription;
            mapRow.QuantityOnPO = this.QuantityOnOrder;
            mapRow.QuantityOnSO = this.QuantityOnSaleOrder;
            mapRow.IsActive = this.IsActive;
            mapRow.ManPartNumber = this.ManufacturersPartNumber;
            // The master row is added before the base explosion runs, so it exists ahead of any
            // component rows.
            dsTreeData.MasterData.Rows.Add(mapRow);

            // After that, we're clean
            base.Explode(reset, startQuantity, fullLevel, ref startup);
        }

        protected override Assembly ExplodeUpLevel(Item compItem, int level)
        {
            Explosion assy;

            // Children write into the same dsTreeData, which keeps the whole tree in one dataset.
            assy = new Explosion(this.CurrentSession, dsTreeData);
            return (assy);
        }

        protected override void ExplodeWorkLevel(string mainAssyName, BOMComponent comp, double QtyRequired, double QtyToBuild, bool fullLevel, int level)
        {
            DALROTIXAssy.AssyDataRow assyRow;

            assyRow = dsTreeData.AssyData.NewAssyDataRow();

            // Follows the same mapping rule as Explode, but reads the source field from the
            // component item instead of from this assembly.
            if (custMaps != null)
            {
                foreach (ParmletQValue parm in custMaps)
                {
                    try
                    {
                        if (((enQParmUserType)parm.OptionType) == enQParmUserType.CustomBuildMap)
                        {
                            string sourceText = comp.ComponentItem.getField((FieldMap)parm.mapClassification());
                            string destText = parm.OptionValue;
                            assyRow[destText] = sourceText;
                        }
                    }
                    catch (Exception e)
                    {
                        DALROTIXInfo.CurrentLogger.logError(e.Message);
                    }
                }
            }

            // Each row records the name and serial of both the component and its parent assembly,
            // plus the top assembly's name.
            assyRow.MasterItemID = mainAssyName;
            assyRow.ItemID = comp.ComponentItem.FullName;
            assyRow.ParentID = this.FullName;
            assyRow.ItemSerial = comp.ComponentItem.Serial.ToString();
            assyRow.ParentSerial = this.Serial.ToString();
            assyRow.Level = comp.WorkingLevel;
            assyRow.Quantity = comp.Quantity;
            // Quantity comes from the BOM component, while QuantityExtended takes the QtyRequired
            // passed in.
            assyRow.QuantityExtended = QtyRequired;
            assyRow.Description = comp.ComponentItem.Description;
            assyRow.Type = comp.ComponentType().ToString();
            assyRow.AverageCost = comp.ComponentItem.AverageCost;
            assyRow.SalesPrice = comp.ComponentItem.SalesPrice;
            assyRow.ItemCost = comp.ComponentItem.PurchaseCost;
            assyRow.PreferredVendor = comp.ComponentItem.PreferredVendorName;
            assyRow.QuantityOnHand = comp.ComponentItem.QuantityOnHand;
            assyRow.ManPartNumber = comp.ComponentItem.ManufacturersPartNumber;

            assyRow.ReorderBuildPoint = comp.ComponentItem.ReorderBuildPoint;
            assyRow.PurchaseDescription = comp.ComponentItem.PurchaseDescription;
            assyRow.QuantityOnPO = comp.ComponentItem.QuantityOnOrder;
            assyRow.QuantityOnSO = comp.ComponentItem.QuantityOnSaleOrder;
            assyRow.IsActive = comp.ComponentItem.IsActive;
            // LevelText is left-padded with dots to a width of level plus one, so level 3 gives
            // "...3" and level 0 gives "0". From level 10 a plus sign is prefixed, so level 12
            // gives ten dots followed by "+12".
            if (comp.WorkingLevel < 10)
                assyRow.LevelText = comp.WorkingLevel.ToString().PadLeft(comp.WorkingLevel + 1, '.');
            else
                assyRow.LevelText = ("+" + comp.WorkingLevel.ToString()).PadLeft(comp.WorkingLevel + 1, '.');

            dsTreeData.AssyData.Rows.Add(assyRow);
        }
    }
}
