/*
 * Imports bill-of-materials rows by rebuilding the component list of each existing assembly and
 * posting it back. The base import calls PostPreCheck to reset the grouping state, then
 * PostProcess once per row, then PostPostCheck to write the last assembly. Rows are grouped by
 * consecutive assembly. When the assembly changes, postAssembly writes the previous one, and the
 * next one is looked up and its components cleared. A component whose item does not exist is first
 * created as an inventory item from the row's account columns. An assembly that cannot be found is
 * reported once and its rows add nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DALROTIX.Quick;

namespace DALROTIX
{
    public class ImportBOM : ImportProcess
    {
        /// <summary>
        /// True until the first assembly is opened; keeps postAssembly from running before
        /// workAssembly has been set.
        /// </summary>
        bool firstAssembly;
        /// <summary>
        /// ReplaceAll when the current assembly was found and its components are being rebuilt;
        /// Inactive when it was not found and its rows are ignored.
        /// </summary>
        enAction actionAssembly;
        /// <summary>
        /// Assembly ID of the group being built; a change in this value triggers posting of the
        /// previous group.
        /// </summary>
        string currentAssembly;
		Assembly workAssembly;
		Inventory workInventory;
		CCRQParmCommon localParm;
        /// <summary>
        /// Chooses the row layout: true reads Type and Name columns with assembly header rows,
        /// false reads Assembly and Item columns on every row.
        /// </summary>
        bool useType=true;

		public ImportBOM(CCRQParmCommon inParm) : base (inParm)
        {
            localParm=inParm; 
        }

        public bool UseType
        {
            get { return useType; }
            set { useType = value; }
        }

        /// <summary>
        /// Resets the grouping state before a run so an assembly from an earlier run is not carried
        /// into this one.
        /// </summary>
        protected override bool PostPreCheck(out string message)
        {
            message="";
            firstAssembly=true;
            currentAssembly="";
            return true;
        }

        /// <summary>
        /// Writes the last assembly, because no following row will trigger it; skipped when no row
        /// ever opened an assembly.
        /// </summary>
        protected override void PostPostCheck()
        {
            if (!firstAssembly)
            {
                postAssembly();
            }
        }

		/// <summary>
		/// Works out the assembly for the row, opens a new assembly when it differs from the
		/// current one, then checks the quantity and adds the component.
		/// </summary>
		protected override void PostProcess(DataRow workingRow)
		{
			string assembly;
			string item;
			bool found;
			bool foundItem;

			// In the typed layout, a row whose Type equals the upper-cased "Inventory Assembly"
			// names a new assembly in its Name column; any other row belongs to the assembly
			// opened above it.
			if (UseType)
			{
				var type = ParseDataRow(workingRow, "Type", out found);
				item = ParseDataRow(workingRow, "Name", out foundItem);
				if (!found)
				{
					badResult.Post(ENLogRequest.Validation, "", enResultStatus.Fatal, "No type column", Counter.ToString());
					return;
				}
				if (!foundItem)
				{
					badResult.Post(ENLogRequest.Validation, "", enResultStatus.Error, "Item ID missing", Counter.ToString());
					return;
				}
				if (type=="Inventory Assembly".ToUpper())
				{
					assembly=item;
				}
				else
				{
					assembly=currentAssembly;
				}
			}
			else
			{
				assembly = ParseDataRow(workingRow, "Assembly", out found);
				if (!found)
				{
					badResult.Post(ENLogRequest.Validation, assembly, enResultStatus.Fatal, "No Assembly ID", Counter.ToString());
					return;
				}
				item = ParseDataRow(workingRow, "Item", out foundItem);
				if (!foundItem)
				{
					badResult.Post(ENLogRequest.Validation, assembly, enResultStatus.Error, "Item ID missing", Counter.ToString());
					return;
				}
			}

            // Example: rows A/x, A/y, B/z post A with x and y when B is reached. If A appears
            // again later, it is looked up and cleared again, starting a fresh list.
            if (assembly!=currentAssembly)
            {
                currentAssembly=assembly;
                if (!firstAssembly)
                {
                    postAssembly();
                }
                firstAssembly=false;

                workAssembly=new Assembly(localParm.CurrentSession);
                // A found assembly has its existing components cleared, so the import replaces the
                // whole list rather than adding to it.
                if (workAssembly.Find(currentAssembly))
                {
                    actionAssembly=enAction.ReplaceAll;
                    workAssembly.ClearComponentList();
                }
                else
                {
                    actionAssembly=enAction.Inactive;
                    badResult.Post(ENLogRequest.Validation, currentAssembly, enResultStatus.Fatal, "Assembly not found, will be skipped");
                }

                // In the typed layout, the row that opened the assembly is a header with no
                // quantity, so processing of that row stops here.
                if (UseType)
                {
                    return;
                }
            }

			// A missing or non-positive quantity rejects only this row; the assembly stays open
			// for the rows that follow.
			var localQuantity = DALROTIXConvert.Double(ParseDataRow(workingRow, "Quantity", out bool foundQuantity));
			if (!foundQuantity || localQuantity <= 0)
			{
				badResult.Post(ENLogRequest.Validation, currentAssembly, enResultStatus.Error, "Cannot have quantity <= 0", Counter.ToString(), item, localQuantity.ToString());
				return;
			}

			// Rows for an Inactive assembly still pass through the quantity check but add nothing.
			if (actionAssembly==enAction.ReplaceAll)
            {
                Item work=new Item(localParm.CurrentSession);
                if (!work.Find(item))
                {
                    // A Type other than inventory part is only logged; the item is still created.
                    var itemType = ParseDataRow(workingRow, "Type", out found);
                    if (found && itemType != "Inventory Part".ToUpper())
                    {
                        DALROTIXInfo.CurrentLogger.logError("Item type is not inventory part");
                    }
                    workInventory = new Inventory(companyParm.CurrentSession);
					var temp = ParseDataRow(workingRow, "Description", out found);
					if (found)
					{
						workInventory.Description=temp;
					}
					// The accounts are read as a chain, so found ends true only when Account, COGS
					// Account and Asset Account are all present; Description is optional. For
					// example, Account and COGS Account without Asset Account leaves found false,
					// and the row is rejected.
					temp = ParseDataRow(workingRow, "Account", out found);
					if (found)
					{
						workInventory.IncomeAccountName=temp;
						temp=ParseDataRow(workingRow,"COGS Account",out found);
						if (found)
						{
							workInventory.COGSAccountName=temp;
							temp=ParseDataRow(workingRow,"Asset Account",out found);
							if (found)
							{
								workInventory.AssetAccountName=temp;
							}
						}
                    }
                    if (found)
                    {
                        if (workInventory.Add(item, out string error))
                        {
                            goodResult.Post(ENLogRequest.Information, item, enResultStatus.OK, "Item added to Item List");
                        }
                        else
                        {
                            badResult.Post(ENLogRequest.Validation, item, enResultStatus.Error, "Cannot add item, not posted to assembly " + workAssembly.FullName);
                            return;
                        }
                    }
                    else
                    {
                        badResult.Post(ENLogRequest.Validation, item, enResultStatus.Error, "Cannot add item, missing some required fields: Not posted to assembly " + workAssembly.FullName);
                        return;
                    }
                }
                else
                {
                    // An existing item is wrapped as inventory so it can be used as a component.
                    workInventory=new Inventory(work);
                }

				// The component is only added in memory; it is saved when postAssembly runs for
				// this assembly.
				BOMComponent newComponent=new BOMComponent(workInventory,localQuantity);
                workAssembly.AddComponent(newComponent);

                DALROTIXInfo.CurrentLogger.logInfo("Added component " + workInventory.FullName 
                    + " to assembly " + workAssembly.FullName 
                    + " Quantity " + localQuantity.ToString());
            }
        }

        /// <summary>
        /// Writes the in-memory assembly. Assemblies with no components and assemblies that were
        /// not found are left untouched, and in Verify mode only a success message is posted.
        /// </summary>
        private void postAssembly()
        {
            if (workAssembly.ComponentCount==0)
            {
                return;
            }

            if (actionAssembly==enAction.ReplaceAll)
            {
                if (Verify)
                {
                    goodResult.Post(ENLogRequest.Information,workAssembly.FullName,enResultStatus.OK,"Assembly processed","Verify only");
                    return;
                }
                try
                {
                    // UpdateComponents is set so that Update also writes the component list.
                    // Failures, whether returned or thrown, are reported for this assembly and do
                    // not stop the import.
                    workAssembly.UpdateComponents=true;
                    if (workAssembly.Update(out string error))
                    {
                        goodResult.Post(ENLogRequest.Information,workAssembly.FullName,enResultStatus.OK,"Assembly updated");
                    }
                    else
                    {
                        badResult.Post(ENLogRequest.Validation,workAssembly.FullName,enResultStatus.Error,"Assembly cannot be updated",error);
                    }
                }
                catch (System.Exception err)
                {
                    badResult.Post(ENLogRequest.Validation,workAssembly.FullName,enResultStatus.Error,"Error, did not update assembly", err.Message);
                }
            }
        }
    }

}
