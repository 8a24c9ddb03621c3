/*
 * Flattens an assembly's bill of materials into a DALROTIXAssy dataset. Explode writes one
 * AssemblyData row for the item being exploded and then hands off to the base Quick.Assembly
 * explosion, while each ExplodeWorkLevel call writes one component row built from the BOM
 * component and quantities it receives. ExplodeUpLevel builds each sub-assembly's Explosion around
 * the same dsTreeData, so every level of the tree collects into a single dataset. The custom field
 * map list lives in a static field, loaded by the first constructor that finds it null and then
 * reused by all instances.
 */
using System;
using System.Collections.Generic;
using DALROTIX;

namespace DALROTIX
{
	/// <summary>
	/// Creates an assembly explosion report of an assembly including all sub-assemblies.
	/// </summary>
	public class Explosion : Quick.Assembly
	{
		/// <summary>
		/// Receives both the assembly rows and the component rows; it is handed down to every
		/// nested Explosion, so a caller that supplies its own dataset can read the whole tree from
		/// it afterwards.
		/// </summary>
		protected DALROTIXAssy dsTreeData;
		/// <summary>
		/// Shared by every Explosion instance; each entry whose OptionType is Item names a dataset
		/// column (OptionValue) and the item field, through mapClassification, whose value goes
		/// into it.
		/// </summary>
		protected static ParmletQValue[] custMaps;

		/// <summary>
		/// Explodes an assembly, thus providing a summarization/breakdown of components that make up the assembly
		/// </summary>
		/// <param name="inSession">Active QuickBooks session</param>
		/// <param name="inTreeData">Resulting explosion results in a DALROTIXAssy file</param>
		public Explosion(Quick.Session inSession, DALROTIXAssy inTreeData): base(inSession)
		{
			// Create a dataset file to hold exploded information.
			if (inTreeData == null)
			{
				// A null argument gets a fresh dataset, so results are still collected but are
				// only reachable through this instance and the explosions it creates.
				dsTreeData = new DALROTIXAssy();
			}
			else
			{
				dsTreeData = inTreeData;
			}
			// Loaded once: later constructors see a non-null list and skip the lookup. If the
			// lookup returns null, rows get no mapped custom columns and the next constructor
			// tries again.
			if (custMaps == null)
			{
				custMaps = DALROTIX.Quick.Item.GetCustomFieldMaps();
			}
		}

		/// <summary>
		/// Explodes an assembly, thus providing a summarization/breakdown of components that make up the assembly
		/// </summary>
		/// <param name="inItem">Which item to explode from</param>
		/// <param name="inTreeData">Table to hold the hierarchical data</param>
		public Explosion(Quick.Item inItem, DALROTIXAssy inTreeData) : base(inItem.CurrentSession)
		{
			// Loads the item's raw data so this assembly reports the same properties as the item;
			// the serial is copied separately because it is not taken from that data.
			TransferIn(inItem.Data);
			Serial = inItem.Serial;
			
			// Create a dataset file to hold exploded information.
			if (inTreeData == null)
			{
				dsTreeData = new DALROTIXAssy();
			}
			else
			{
				dsTreeData = inTreeData;
			}
			if (custMaps == null)
			{
				custMaps = DALROTIX.Quick.Item.GetCustomFieldMaps();
			}
		}

		/// <inheritdoc />
		public override void Explode(bool reset, double startQuantity, bool fullLevel, ref bool startup)
		{
			// Get the associated assembly row ready if not exists.
			DALROTIXAssy.AssemblyDataRow xrow = dsTreeData.AssemblyData.NewAssemblyDataRow();
			// Each mapped custom column is filled on its own; a failure such as an unknown column
			// name is logged and the remaining maps still run.
			if (custMaps != null)
			{
				foreach (ParmletQValue inc in custMaps)
				{
					try
					{
						if (inc.OptionType == Quick.enQParmUserType.Item)
						{
							string optionValue = getField(inc.mapClassification());
							string column = inc.OptionValue;
							xrow[column] = optionValue;
						}
					}
					catch (Exception ex)
					{
						DALROTIXInfo.CurrentLogger.logError(ex.Message);
					}
				}
			}
			// The row is added only after every assignment succeeds; any exception skips the add
			// and posts a warning, yet the explosion still goes on to the components.
			try 
			{
                xrow.ItemFullName = FullName;
                xrow.ItemListID = ID;
				xrow.ItemQuantityOnHand = QuantityOnHand;
				xrow.ItemQuantityOnSalesOrder = QuantityOnSaleOrder;
				xrow.ItemQuantityOnPurchaseOrder = QuantityOnOrder;
				xrow.ItemAverageCost = AverageCost;
				xrow.ItemSalesPrice = SalesPrice;
				xrow.ItemPreferredVendor = PreferredVendorName;
				xrow.ItemCost = PurchaseCost;
				xrow.ItemReorderBuildPoint = ReorderBuildPoint;
                xrow.ItemPurchaseDescription = PurchaseDescription;
				xrow.ItemName = Name;
				xrow.ItemIsActive = IsActive;
				xrow.ItemManPartNumber = ManufacturersPartNumber;
				xrow.ItemParent = ParentName;
				xrow.ItemUnitOfMeasure = UnitOfMeasure;
				// Stores the base unit derived from the item's unit of measure next to the unit
				// itself.
				xrow.ItemUnitOfMeasureBase = Quick.UnitOfMeasure.BaseUnit(UnitOfMeasure);
				xrow.ItemSalesTaxCode = SalesTaxCodeName;
				xrow.ItemSalesDescription = Description;
				xrow.ItemRateType = RateType.ToString();
				xrow.ItemIncomeAccount = IncomeAccountName;
				xrow.ItemCOGSAccount = COGSAccountName;
				xrow.ItemAssetAccount = AssetAccountName;
				xrow.ItemClass = ClassName();
				xrow.ItemType = ItemType.ToString();
				dsTreeData.AssemblyData.Rows.Add(xrow);
			}
			catch (Exception ex)
			{
				ExplodeResults.Post(ENLogRequest.Response, FullName, enResultStatus.Warning, string.Format("Explosion.Explode: {0}", ex.Message));
				// Continue with the explosion can deal with bad data.
			}
			// The assembly row is written before the base explosion of its components starts.
			base.Explode(reset, startQuantity, fullLevel, ref startup);
		}

		/// <inheritdoc />
		protected override DALROTIX.Quick.Assembly ExplodeUpLevel(Quick.Item compItem, int level)
		{
			// Each sub-assembly is exploded by a new Explosion built from the component item and
			// sharing this dataset; the level argument is not used here.
			return new Explosion(compItem, this.dsTreeData);
		}

		/// <inheritdoc />
		protected override void ExplodeWorkLevel(string mainAssyName, Quick.BOMComponent comp, double QtyRequired, double QtyToBuild, bool fullLevel, int level)
		{
			// Base processing runs first, then the component row is built from the component item
			// and the quantities passed in.
			base.ExplodeWorkLevel(mainAssyName, comp, QtyRequired, QtyToBuild, fullLevel, level);
			// Add the component to the data table.
			DALROTIXAssy._ComponentData_DoNotUse_Row xrow = dsTreeData._ComponentData_DoNotUse_.New_ComponentData_DoNotUse_Row();
			if (custMaps != null)
			{
				foreach (ParmletQValue inc in custMaps)
				{
					try
					{
						if (inc.OptionType == Quick.enQParmUserType.Item)
						{
							string optionValue = comp.ComponentItem.getField(inc.mapClassification());
							string column = inc.OptionValue;
							xrow[column] = optionValue;
						}
					}
					catch (Exception ex)
					{
						DALROTIXInfo.CurrentLogger.logError(ex.Message);
					}
				}
			}
			try
			{
				// ItemParent is the assembly currently being exploded, while AssemblyItemFullName
				// carries mainAssyName, so a deep component records both its direct parent and the
				// assembly name passed down to it.
				xrow.ItemParent = FullName;
				xrow.ComponentSerial = comp.ComponentItem.Serial.ToString();
				xrow.AssenblySerial = Serial.ToString();
				xrow.ComponentLevel = comp.WorkingLevel;
				xrow.ComponentQuantity = comp.Quantity;
				// ComponentQuantity is the per-assembly quantity from the BOM line;
				// ComponentQuantityExtended is the QtyRequired value computed by the caller.
				xrow.ComponentQuantityExtended = QtyRequired;
				xrow.AssemblyItemFullName = mainAssyName;
				xrow.ItemFullName = comp.ComponentItem.FullName;
				xrow.ItemListID = comp.ComponentItem.ID;
				xrow.ItemQuantityOnHand = comp.ComponentItem.QuantityOnHand;
				xrow.ItemQuantityOnSalesOrder = comp.ComponentItem.QuantityOnSaleOrder;
				xrow.ItemQuantityOnPurchaseOrder = comp.ComponentItem.QuantityOnOrder;
				xrow.ItemAverageCost = comp.ComponentItem.AverageCost;
				xrow.ItemSalesPrice = comp.ComponentItem.SalesPrice;
				xrow.ItemPreferredVendor = comp.ComponentItem.PreferredVendorName;
				xrow.ItemCost = comp.ComponentItem.PurchaseCost;
				xrow.ItemReorderBuildPoint = comp.ComponentItem.ReorderBuildPoint;
				xrow.ItemPurchaseDescription = comp.ComponentItem.PurchaseDescription;
				xrow.ItemName = comp.ComponentItem.Name;
				xrow.ItemIsActive = comp.ComponentItem.IsActive;
				xrow.ItemManPartNumber = comp.ComponentItem.ManufacturersPartNumber;
				xrow.ItemUnitOfMeasure = comp.ComponentItem.UnitOfMeasure;
				xrow.ItemUnitOfMeasureBase = Quick.UnitOfMeasure.BaseUnit(comp.ComponentItem.UnitOfMeasure);
				xrow.ItemSalesTaxCode = comp.ComponentItem.SalesTaxCodeName;
				xrow.ItemSalesDescription = comp.ComponentItem.Description;
				xrow.ItemRateType = comp.ComponentItem.RateType.ToString();
				xrow.ItemIncomeAccount = comp.ComponentItem.IncomeAccountName;
				xrow.ItemCOGSAccount = comp.ComponentItem.COGSAccountName;
				xrow.ItemAssetAccount = comp.ComponentItem.AssetAccountName;
				xrow.ItemClass = comp.ComponentItem.ClassName();
				xrow.ItemType = comp.ComponentItem.ItemType.ToString();
				xrow.ItemYield = comp.ComponentItem.Yield;
				xrow.ComponentSequence = comp.Sequence;
				xrow.CompnentNote = comp.Note;
				// Builds an indented level label: levels below 10 print the number, higher levels
				// get a plus sign, then the text is left-padded with dots to WorkingLevel + 1
				// characters. Level 3 gives ...3; level 12 gives +12 padded to 13 characters,
				// which is ten dots followed by +12.
				if (comp.WorkingLevel < 10)
				{
					xrow.ComponentLevelText = comp.WorkingLevel.ToString();
				}
				else
				{
					xrow.ComponentLevelText = string.Format("+{0}", comp.WorkingLevel);
				}
				xrow.ComponentLevelText = xrow.ComponentLevelText.PadLeft(comp.WorkingLevel + 1, '.');
				// Retrieve pre-defined custom fields
				Dictionary<int, string> dCFields = comp.ComponentItem.ItemCustomField();
				string valueCF;
				// Custom fields numbered 1 through 15 go to ItemOption001 to ItemOption015 as text
				// and, through DALROTIXConvert.Double, to the matching numeric columns; a number
				// missing from the dictionary leaves both columns untouched, and higher numbers
				// are ignored.
				if (dCFields.TryGetValue(1, out valueCF))
				{
					xrow.ItemOption001 = valueCF;
					xrow.ItemOptionNum001 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(2, out valueCF))
				{
					xrow.ItemOption002 = valueCF;
					xrow.ItemOptionNum002 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(3, out valueCF))
				{
					xrow.ItemOption003 = valueCF;
					xrow.ItemOptionNum003 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(4, out valueCF))
				{
					xrow.ItemOption004 = valueCF;
					xrow.ItemOptionNum004 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(5, out valueCF))
				{
					xrow.ItemOption005 = valueCF;
					xrow.ItemOptionNum005 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(6, out valueCF))
				{
					xrow.ItemOption006 = valueCF;
					xrow.ItemOptionNum006 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(7, out valueCF))
				{
					xrow.ItemOption007 = valueCF;
					xrow.ItemOptionNum007 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(8, out valueCF))
				{
					xrow.ItemOption008 = valueCF;
					xrow.ItemOptionNum008 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(9, out valueCF))
				{
					xrow.ItemOption009 = valueCF;
					xrow.ItemOptionNum009 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(10, out valueCF))
				{
					xrow.ItemOption010 = valueCF;
					xrow.ItemOptionNum010 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(11, out valueCF))
				{
					xrow.ItemOption011 = valueCF;
					xrow.ItemOptionNum011 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(12, out valueCF))
				{
					xrow.ItemOption012 = valueCF;
					xrow.ItemOptionNum012 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(13, out valueCF))
				{
					xrow.ItemOption013 = valueCF;
					xrow.ItemOptionNum013 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(14, out valueCF))
				{
					xrow.ItemOption014 = valueCF;
					xrow.ItemOptionNum014 = DALROTIXConvert.Double(valueCF);
				}
				if (dCFields.TryGetValue(15, out valueCF))
				{
					xrow.ItemOption015 = valueCF;
					xrow.ItemOptionNum015 = DALROTIXConvert.Double(valueCF);
				}
				// Reached only when every assignment above succeeded; otherwise the exception is
				// logged as critical, this component gets no row and the method returns normally.
				dsTreeData._ComponentData_DoNotUse_.Rows.Add(xrow);
			}
			catch (Exception ex)
			{
				DALROTIXInfo.CurrentLogger.logCritical(string.Format("Explosion.ExplodeWorkLevel: {0}", ex.Message));
			}
		}
	}
}
