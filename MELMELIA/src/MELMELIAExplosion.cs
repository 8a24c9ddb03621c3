using System;
using System.Collections.Generic;
using DALROTIX.Quick;

namespace DALROTIX
{
	/// <summary>
	/// The explosion MELMELIA builds and plans from. Besides the tree rows of Explosion it keeps
	/// the requirements: a MasterData row for each assembly exploded, its exploded items in
	/// RequiredData (one row per item of an assembly; Type Item for a sub-assembly that has to be
	/// built, with the quantity to build in Build, Component for an item that is used up) and the
	/// same items summed over all assemblies in AggregateData, with the net buy quantity. An
	/// explosion made with a parent adds into its parent's requirements.
	/// </summary>
	public class MELMELIAExplosion : Explosion
	{
		protected MELMELIAParmCommon companyParm;
		private Requirement masterData;
		private RequirementAggregate aggregateData;

		/// <summary>
		/// An explosion that collects the requirements of the assemblies exploded with it as parent.
		/// </summary>
		public MELMELIAExplosion(MELMELIAParmCommon inParm, DALROTIXAssy inTreeData)
			: base(inParm.CurrentSession, inTreeData)
		{
			companyParm = inParm;
			masterData = new Requirement();
			aggregateData = new RequirementAggregate();
		}

		public MELMELIAExplosion(MELMELIAParmCommon inParm)
			: this(inParm, (DALROTIXAssy)null)
		{
		}

		/// <summary>
		/// An explosion of the assembly with requirements of its own.
		/// </summary>
		public MELMELIAExplosion(MELMELIAParmCommon inParm, Assembly inAssembly, DALROTIXAssy inTreeData)
			: base(inAssembly, inTreeData)
		{
			companyParm = inParm;
			masterData = new Requirement();
			aggregateData = new RequirementAggregate();
		}

		/// <summary>
		/// An explosion of the item that adds into the requirements of the parent.
		/// </summary>
		public MELMELIAExplosion(Item inItem, MELMELIAExplosion inParent, DALROTIXAssy inTreeData)
			: base(inItem, inTreeData)
		{
			companyParm = inParent.companyParm;
			masterData = inParent.masterData;
			aggregateData = inParent.aggregateData;
		}

		public Requirement MasterData
		{
			get { return masterData; }
		}

		public RequirementAggregate AggregateData
		{
			get { return aggregateData; }
		}

		/// <inheritdoc />
		public override void Explode(bool reset, double startQuantity, bool fullLevel, ref bool startup)
		{
			// The same assembly exploded again adds its quantity to its master row.
			Requirement.MasterDataRow[] rows = (Requirement.MasterDataRow[])masterData.MasterData.Select(
				string.Format("ItemID = '{0}'", DALROTIXConvert.SearchString(FullName)));
			if (rows.Length < 1)
			{
				Requirement.MasterDataRow row = masterData.MasterData.NewMasterDataRow();
				ReqMasterRow(this, startQuantity, row);
				masterData.MasterData.AddMasterDataRow(row);
			}
			else
			{
				rows[0].Quantity += startQuantity;
				rows[0].Shortage = Shortage(rows[0].Available, rows[0].Quantity);
			}
			base.Explode(reset, startQuantity, fullLevel, ref startup);
		}

		/// <inheritdoc />
		protected override Assembly ExplodeUpLevel(Item compItem, int level)
		{
			// The sub-level writes into the same tree and the same requirements.
			return new MELMELIAExplosion(compItem, this, this.dsTreeData);
		}

		/// <inheritdoc />
		protected override void ExplodeWorkLevel(string mainAssyName, BOMComponent comp, double QtyRequired, double QtyToBuild, bool fullLevel, int level)
		{
			base.ExplodeWorkLevel(mainAssyName, comp, QtyRequired, QtyToBuild, fullLevel, level);
			try
			{
				Item item = comp.ComponentItem;
				string type = (QtyToBuild > 0.0 ? enObjectType.Item : enObjectType.Component).ToString();
				string itemSelector = string.Format("ItemID = '{0}'", DALROTIXConvert.SearchString(item.FullName));

				Requirement.RequiredDataRow[] required = (Requirement.RequiredDataRow[])masterData.RequiredData.Select(
					string.Format("MasterItemID = '{0}' AND {1}", DALROTIXConvert.SearchString(mainAssyName), itemSelector));
				Requirement.RequiredDataRow reqRow;
				if (required.Length < 1)
				{
					reqRow = masterData.RequiredData.NewRequiredDataRow();
					reqRow.MasterItemID = mainAssyName;
					reqRow.ItemID = item.FullName;
					reqRow.Description = item.Description;
					reqRow.Type = type;
					reqRow.LowLevel = level;
					reqRow.Quantity = QtyRequired;
					reqRow.OriginalQty = comp.SingleWorkingQuantity;
					reqRow.Build = QtyToBuild;
					reqRow.Available = item.QuantityOnHand;
					reqRow.AverageCost = item.AverageCost;
					reqRow.SalesPrice = item.SalesPrice;
					reqRow.ItemCost = item.PurchaseCost;
					reqRow.PreferredVendor = item.PreferredVendorName;
					reqRow.PurchaseDescription = item.PurchaseDescription;
					reqRow.ManPartNumber = item.ManufacturersPartNumber;
					reqRow.ReorderPoint = item.ReorderBuildPoint;
					reqRow.ReorderBuildPoint = item.ReorderBuildPoint;
					reqRow.QuantityOnSO = item.QuantityOnSaleOrder;
					reqRow.QuantityOnPO = item.QuantityOnOrder;
					reqRow.IsActive = item.IsActive;
					reqRow.ItemUOM = item.UnitOfMeasure;
					reqRow.ItemUOMBase = Quick.UnitOfMeasure.BaseUnit(item.UnitOfMeasure);
					CustomFields(item, reqRow);
					masterData.RequiredData.AddRequiredDataRow(reqRow);
				}
				else
				{
					reqRow = required[0];
					reqRow.Quantity += QtyRequired;
					reqRow.OriginalQty += comp.SingleWorkingQuantity;
					reqRow.Build += QtyToBuild;
					reqRow.LowLevel = Math.Max(reqRow.LowLevel, level);
					if (QtyToBuild > 0.0)
					{
						reqRow.Type = type;
					}
				}
				reqRow.Shortage = Shortage(reqRow.Available, reqRow.Quantity);

				RequirementAggregate.RequiredDataRow[] aggregate = (RequirementAggregate.RequiredDataRow[])aggregateData.RequiredData.Select(itemSelector);
				RequirementAggregate.RequiredDataRow aggRow;
				if (aggregate.Length < 1)
				{
					aggRow = aggregateData.RequiredData.NewRequiredDataRow();
					aggRow.ItemID = item.FullName;
					aggRow.Description = item.Description;
					aggRow.Type = type;
					aggRow.LowLevel = level;
					aggRow.Quantity = QtyRequired;
					aggRow.OriginalQty = comp.SingleWorkingQuantity;
					aggRow.Build = QtyToBuild;
					aggRow.Available = item.QuantityOnHand;
					aggRow.AverageCost = item.AverageCost;
					aggRow.SalesPrice = item.SalesPrice;
					aggRow.ItemCost = item.PurchaseCost;
					aggRow.PreferredVendor = item.PreferredVendorName;
					aggRow.PurchaseDescription = item.PurchaseDescription;
					aggRow.ManPartNumber = item.ManufacturersPartNumber;
					aggRow.ReorderBuildPoint = item.ReorderBuildPoint;
					aggRow.QuantityOnSO = item.QuantityOnSaleOrder;
					aggRow.QuantityOnPO = item.QuantityOnOrder;
					aggRow.IsActive = item.IsActive;
					aggRow.ItemUOM = item.UnitOfMeasure;
					aggRow.ItemUOMBase = Quick.UnitOfMeasure.BaseUnit(item.UnitOfMeasure);
					CustomFields(item, aggRow);
					aggregateData.RequiredData.AddRequiredDataRow(aggRow);
				}
				else
				{
					aggRow = aggregate[0];
					aggRow.Quantity += QtyRequired;
					aggRow.OriginalQty += comp.SingleWorkingQuantity;
					aggRow.Build += QtyToBuild;
					aggRow.LowLevel = Math.Max(aggRow.LowLevel, level);
					if (QtyToBuild > 0.0)
					{
						aggRow.Type = type;
					}
				}
				aggRow.Shortage = Shortage(aggRow.Available, aggRow.Quantity);
				aggRow.NetBuy = NetBuy(aggRow);
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(string.Format("MELMELIAExplosion.ExplodeWorkLevel: {0}", ex.Message));
			}
		}

		/// <summary>
		/// Fills a master row from the assembly for the quantity asked for.
		/// </summary>
		public static void ReqMasterRow(Explosion assembly, double quantity, Requirement.MasterDataRow row)
		{
			row.ItemID = assembly.FullName;
			row.Description = assembly.Description;
			row.Quantity = quantity;
			row.Available = assembly.QuantityOnHand;
			row.Shortage = Shortage(row.Available, row.Quantity);
			row.AverageCost = assembly.AverageCost;
			row.SalesPrice = assembly.SalesPrice;
			row.ItemCost = assembly.PurchaseCost;
			row.PreferredVendor = assembly.PreferredVendorName;
			row.PurchaseDescription = assembly.PurchaseDescription;
			row.ManPartNumber = assembly.ManufacturersPartNumber;
			row.ReorderPoint = assembly.ReorderBuildPoint;
			row.ReorderBuildPoint = assembly.ReorderBuildPoint;
			row.QuantityOnSO = assembly.QuantityOnSaleOrder;
			row.QuantityOnPO = assembly.QuantityOnOrder;
			row.IsActive = assembly.IsActive;
			row.ItemUOM = assembly.UnitOfMeasure;
			row.ItemUOMBase = Quick.UnitOfMeasure.BaseUnit(assembly.UnitOfMeasure);
			CustomFields(assembly, row);
		}

		/// <summary>
		/// Shortage is negative: available 5 against 8 wanted gives -3; enough stock gives 0.
		/// </summary>
		private static double Shortage(double available, double quantity)
		{
			return available < quantity ? available - quantity : 0.0;
		}

		/// <summary>
		/// The quantity to buy, from supply (on hand, with purchase orders when the preferences say
		/// so) against demand (required, with sales orders when they say so). As a minimum stocking
		/// level the buy brings stock back up to the reorder point; as a minimum reorder quantity a
		/// buy that is needed is at least the reorder point.
		/// </summary>
		private double NetBuy(RequirementAggregate.RequiredDataRow row)
		{
			double supply = row.Available;
			double demand = row.Quantity;
			if (companyParm.NetBuyIncludePO.Enabled)
			{
				supply += row.QuantityOnPO;
			}
			if (companyParm.NetBuyIncludeSO.Enabled)
			{
				demand += row.QuantityOnSO;
			}
			double net = demand - supply;
			if (companyParm.NetBuyAsMinOrderQty.Enabled)
			{
				return net > 0.0 ? Math.Max(net, row.ReorderBuildPoint) : 0.0;
			}
			return Math.Max(net + row.ReorderBuildPoint, 0.0);
		}

		/// <summary>
		/// Item custom fields 1 to 5 into the row's ItemOption001 to ItemOption005.
		/// </summary>
		private static void CustomFields(Item item, System.Data.DataRow row)
		{
			Dictionary<int, string> values = item.ItemCustomField();
			string value;
			for (int i = 1; i <= 5; i++)
			{
				if (values.TryGetValue(i, out value))
				{
					row[string.Format("ItemOption{0:000}", i)] = value;
				}
			}
		}
	}
}
