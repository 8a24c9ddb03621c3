/*
 * Where-used build whose flags choose, separately for assemblies and for items, between loading a
 * full list up front and loading each record by name with Find during processing. With fastAssy
 * the full assembly list is loaded; without it only assembly names are. With fastItem items are
 * loaded, as a summary list when shortItem is set and as the full list otherwise; without fastItem
 * every component is found by name. ProcessList reads the same flags, so they must keep the values
 * PrepareList used. ProcessTheAssembly does the component matching and quantity summing for both
 * assembly modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    public class WhereUsedProcessAlt: WhereUsedProcess
    {
        /// <summary>
        /// Assembly names only, loaded when fastAssy is false; each name is loaded in turn by Find
        /// in ProcessList.
        /// </summary>
        private String[] assemblySearchArray;
        /// <summary>
        /// Filled only when fastItem and shortItem are both set, and searched through
        /// SortedListItemSummaryFind.
        /// </summary>
        private SortedList<String, String> SortedListItemSummary;

        public WhereUsedProcessAlt(CCRQParmCommon inParm)
            : base(inParm)
        {            
        }

        /// <summary>
        /// Starts from PrepareListCommon, so any list that the chosen mode does not load stays
        /// empty.
        /// </summary>
        public override void PrepareList()
        {
            PrepareListCommon();
            if (fastAssy)
            {
                DiagnosticMessage("Starting fast assembly list");
                assemblySearchList = workAssembly.SortList(new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));
                DiagnosticMessage(String.Format("assembly searchlist: {0}", assemblySearchList.Count));
            }
            else
            {
                DiagnosticMessage("Starting assembly list");
                // Only names are fetched here; the full assembly records are loaded one by one
                // later.
                assemblySearchArray = workAssembly.NameList();
                DiagnosticMessage(String.Format("assembly sortlist: {0}", assemblySearchArray.Length));                
            }
            // With fastItem false nothing is loaded, and components are found by name with Find
            // during processing.
            if (fastItem)
            {
                if (shortItem)
                {
                    DiagnosticMessage("Starting shortitem part list");
                    SortedListItemSummary = workItem.SortedListItemSummary();
                    DiagnosticMessage(String.Format("item summary: {0}", SortedListItemSummary.Count));
                }
                else
                {
                    DiagnosticMessage("Starting fastitem part list");
                    itemSearchList = workItem.SortList(new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));
                    DiagnosticMessage(String.Format("item searchlist: {0}", itemSearchList.Count));

                }
            }
        }

        public override dtaWhereUsed ProcessList(BaseIIForm workingForm)
        {
            Dictionary<int, string> itemCustomValues;
            // In per-name modes Find is called on these objects, and the same object is read after
            // a true result, so one instance serves every lookup. In list modes the variables are
            // replaced by list entries instead.
            DALROTIX.Quick.Assembly assyItem = new DALROTIX.Quick.Assembly(companyParm.CurrentSession);
            DALROTIX.Quick.Item compItem = new Quick.Item(companyParm.CurrentSession);
            DALROTIX.Quick.Item webItem2 = new Quick.Item(companyParm.CurrentSession);
            DALROTIX.Quick.Item webItem3 = new Quick.Item(companyParm.CurrentSession);
            dtaWhereUsed dtaWhereUsed = new dtaWhereUsed();
            // In name mode a null array means PrepareList has not run, so an empty dataset is
            // returned; in fastAssy mode assemblySearchList is used as loaded.
            if (assemblySearchArray == null && !fastAssy) return dtaWhereUsed;
            try
            {                
                compList = new SortedList<string, CompAssy>();

                workingForm.StatusWait("Analyzing Assemblies");
                DiagnosticMessage("Analyzing Assemblies");
                // The progress total matches whichever assembly source the mode uses.
                workingForm.ProgBarStart(fastAssy ? assemblySearchList.Count : assemblySearchArray.Length);

                if (fastAssy)
                {
                    foreach (KeyValuePair<string, Quick.Assembly> pair in assemblySearchList)
                    {
                        assyItem = pair.Value;
                        ProcessTheAssembly(workingForm, assyItem, ref compItem);
                    }
                }
                else
                {
                    for (int i = 0; i < assemblySearchArray.Length; ++i)
                    {
                        // Only assemblies that Find locates are processed, and only those advance
                        // the bar, because ProgBarStep is called inside ProcessTheAssembly.
                        if (assyItem.Find(assemblySearchArray[i]))
                        {
                            ProcessTheAssembly(workingForm, assyItem, ref compItem);
                        }
                    }
                }

                DiagnosticMessage(String.Format("build database: {0}", compList.Count));   

                workingForm.ProgBarEnd();
                workingForm.StatusWait("Building database");
                workingForm.ProgBarStart(compList.Count);
                String prevName = "";
                foreach (KeyValuePair<string, CompAssy> pair in compList)
                {
                    workingForm.ProgBarStep();
                    CompAssy compAssy = pair.Value;
                    // As in the base class, key order groups pairs by component, so a change of
                    // name starts a new component row.
                    if (compAssy.CompName != prevName)
                    {
                        prevName = compAssy.CompName;
                        dtaWhereUsed.ComponentDataRow compRow = dtaWhereUsed.ComponentData.NewComponentDataRow();
                        compRow.ComponentFullName = compAssy.CompName;
                        // retVal records whether webItem2 now holds this component, whatever
                        // lookup mode is used.
                        bool retVal = false;
                        if (fastItem)
                        {
                            if (shortItem)
                            {
                                // A null result from the summary lookup means the component was
                                // not found.
                                webItem2 = DALROTIX.Quick.Item.SortedListItemSummaryFind(SortedListItemSummary, compAssy.CompName, companyParm.CurrentSession);
                                if (webItem2 != null) retVal = true;
                            }
                            else
                            {
                                webItem2 = DALROTIX.Quick.Item.ListFind(compAssy.CompName, itemSearchList);
                                if (webItem2 != null) retVal = true;
                            }
                        }
                        else
                        {
                            // Find fills the reused webItem2; false leaves this component without
                            // a component row.
                            retVal = webItem2.Find(compAssy.CompName);
                        }
                        if (retVal)
                        {
                            try
                            {
                                compRow.Type = webItem2.ItemType.ToString();
                                compRow.Name = webItem2.Name;
                                compRow.IsActive = webItem2.IsActive;
                                compRow.Parent = webItem2.ParentName;
                                compRow.ManPartNumber = webItem2.ManufacturersPartNumber;
                                compRow.UnitOfMeasure = webItem2.UnitOfMeasure;
                                compRow.SalesTaxCode = webItem2.SalesTaxCodeName;
                                compRow.SalesDescription = webItem2.Description;
                                compRow.SalesPrice = webItem2.SalesPrice;
                                compRow.IncomeAccount = webItem2.IncomeAccountName;
                                compRow.PurchaseDescription = webItem2.PurchaseDescription;
                                compRow.ItemCost = webItem2.PurchaseCost;
                                compRow.COGSAccount = webItem2.COGSAccountName;
                                compRow.PreferredVendor = webItem2.PreferredVendorName;
                                compRow.AssetAccount = webItem2.AssetAccountName;
                                compRow.ReorderBuildPoint = webItem2.ReorderBuildPoint;
                                compRow.QuantityOnHand = webItem2.QuantityOnHand;
                                compRow.AverageCost = webItem2.AverageCost;
                                compRow.QuantityOnOrder = webItem2.QuantityOnOrder;
                                compRow.QuantityOnSalesOrder = webItem2.QuantityOnSaleOrder;
                                // Only custom field keys 1 to 5 are copied; a missing key leaves
                                // that column unset.
                                itemCustomValues = webItem2.ItemCustomField();
                                string customFieldValue;
                                if (itemCustomValues.TryGetValue(1, out customFieldValue))
                                    compRow.ItemOption001 = customFieldValue;
                                if (itemCustomValues.TryGetValue(2, out customFieldValue))
                                    compRow.ItemOption002 = customFieldValue;
                                if (itemCustomValues.TryGetValue(3, out customFieldValue))
                                    compRow.ItemOption003 = customFieldValue;
                                if (itemCustomValues.TryGetValue(4, out customFieldValue))
                                    compRow.ItemOption004 = customFieldValue;
                                if (itemCustomValues.TryGetValue(5, out customFieldValue))
                                    compRow.ItemOption005 = customFieldValue;
                                dtaWhereUsed.ComponentData.AddComponentDataRow(compRow);
                            }
                            catch (Exception e)
                            {
                                DALROTIXInfo.CurrentLogger.logError(e.Message);
                                // The labels Error 1 to Error 4 show in the diagnostic log which
                                // handler fired; here the component row is not added.
                                DiagnosticMessage("Error 3");
                            }
                        }
                    }
                    // One assembly row per pair, and its names and quantity are set before any
                    // lookup.
                    dtaWhereUsed.AssemblyDataRow assyRow = dtaWhereUsed.AssemblyData.NewAssemblyDataRow();
                    try
                    {
                        bool retVal = false;
                        assyRow.ComponentFullName = compAssy.CompName;
                        assyRow.AssemblyFullName = compAssy.AssyName;
                        assyRow.QuantityUsedInAssembly = compAssy.Quantity;
                        if (fastAssy)
                        {
                            // With fastAssy the assembly comes from the loaded list; otherwise
                            // Find fills the reused webItem3.
                            webItem3 = DALROTIX.Quick.Assembly.ListFind(compAssy.AssyName, assemblySearchList);
                            if (webItem3 != null) retVal = true;
                        }
                        else
                        {
                            retVal = webItem3.Find(compAssy.AssyName);
                        }
                        if (retVal)
                        {
                            assyRow.Type = webItem3.ItemType.ToString();
                            assyRow.Name = webItem3.Name;
                            assyRow.IsActive = webItem3.IsActive;
                            assyRow.Parent = webItem3.ParentName;
                            assyRow.ManPartNumber = webItem3.ManufacturersPartNumber;
                            assyRow.UnitOfMeasure = webItem3.UnitOfMeasure;
                            assyRow.SalesTaxCode = webItem3.SalesTaxCodeName;
                            assyRow.SalesDescription = webItem3.Description;
                            assyRow.SalesPrice = webItem3.SalesPrice;
                            assyRow.IncomeAccount = webItem3.IncomeAccountName;
                            assyRow.PurchaseDescription = webItem3.PurchaseDescription;
                            assyRow.ItemCost = webItem3.PurchaseCost;
                            assyRow.COGSAccount = webItem3.COGSAccountName;
                            assyRow.PreferredVendor = webItem3.PreferredVendorName;
                            assyRow.AssetAccount = webItem3.AssetAccountName;
                            assyRow.ReorderBuildPoint = webItem3.ReorderBuildPoint;
                            assyRow.QuantityOnHand = webItem3.QuantityOnHand;
                            assyRow.AverageCost = webItem3.AverageCost;
                            assyRow.QuantityOnOrder = webItem3.QuantityOnOrder;
                            assyRow.QuantityOnSalesOrder = webItem3.QuantityOnSaleOrder;
                            itemCustomValues = webItem3.ItemCustomField();
                            string customFieldValue;
                            if (itemCustomValues.TryGetValue(1, out customFieldValue))
                                assyRow.ItemOption001 = customFieldValue;
                            if (itemCustomValues.TryGetValue(2, out customFieldValue))
                                assyRow.ItemOption002 = customFieldValue;
                            if (itemCustomValues.TryGetValue(3, out customFieldValue))
                                assyRow.ItemOption003 = customFieldValue;
                            if (itemCustomValues.TryGetValue(4, out customFieldValue))
                                assyRow.ItemOption004 = customFieldValue;
                            if (itemCustomValues.TryGetValue(5, out customFieldValue))
                                assyRow.ItemOption005 = customFieldValue;
                        }
                        // Added whether or not the assembly was found, so a missing assembly still
                        // leaves a row with names and quantity.
                        dtaWhereUsed.AssemblyData.AddAssemblyDataRow(assyRow);
                    }
                    catch (Exception e) 
                    {
                        DALROTIXInfo.CurrentLogger.logError(e.Message);
                        // Any throw skips this assembly row and is logged; the loop goes on.
                        DiagnosticMessage("Error 2");
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged first and then rethrown; the finally block still runs.
                DiagnosticMessage("Error 1");
                throw ex;
            }
            finally
            {
                DiagnosticMessage("Complete");
                // Ends the bar on every path; on success this is the second ProgBarEnd after the
                // one following the first pass.
                workingForm.ProgBarEnd();
            }
            return dtaWhereUsed;
        }
        /// <summary>
        /// Adds each matched component line of one assembly to compList, summing quantities per
        /// component–assembly key, and steps the progress bar once per call. compItem is passed by
        /// ref: in per-name mode it is the caller's reused instance that Find fills, and in list
        /// modes the found entry replaces the caller's variable.
        /// </summary>
        private void ProcessTheAssembly(BaseIIForm workingForm, Quick.Assembly assyItem, ref Quick.Item compItem)
        {
            workingForm.ProgBarStep();
            for (int i = 0; i < assyItem.ComponentCount; ++i)
            {
                bool retVal = false;
                if (fastItem)
                {
                    if (shortItem)
                    {
                        // The summary lookup needs the session and returns null when the name is
                        // not found.
                        compItem = DALROTIX.Quick.Item.SortedListItemSummaryFind(SortedListItemSummary,assyItem.AssemblyComponent(i).FullName,companyParm.CurrentSession);
                        if (compItem != null) retVal = true;
                    }
                    else
                    {
                        compItem = DALROTIX.Quick.Item.ListFind(assyItem.AssemblyComponent(i).FullName, itemSearchList);
                        if (compItem != null) retVal = true;
                    }
                }
                else
                {
                    // Find fills the shared instance, and its FullName is read below only after a
                    // true result.
                    retVal = compItem.Find(assyItem.AssemblyComponent(i).FullName);
                }
                if (retVal)
                {
                    // The key uses the found item's FullName and the assembly's FullName:
                    // component Bolt in Kit gives "Bolt::Kit".
                    String key = compItem.FullName + CompAssy.Separator + assyItem.FullName;
                    try
                    {
                        CompAssy compAssy;
                        // Repeated lines of one component in an assembly add up: Bolt 2 and Bolt 3
                        // in Kit give quantity 5.
                        if (compList.TryGetValue(key, out compAssy))
                        {
                            compAssy.Quantity += assyItem.AssemblyComponent(i).Quantity;
                        }
                        else
                        {
                            compAssy = new CompAssy(assyItem.FullName, compItem.FullName);
                            compAssy.Quantity = assyItem.AssemblyComponent(i).Quantity;
                            compList.Add(key, compAssy);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one line is logged and the loop continues with the next
                        // component line.
                        DALROTIXInfo.CurrentLogger.logError(ex.Message);
                        DiagnosticMessage("Error 4");
                    }
                }
            }
        }
    }
}
