/*
 * Builds a where-used dataset from the company session. It loads every assembly and item, matches
 * each assembly's component lines against the item list, and sums the quantity for each
 * component–assembly pair, held in CompAssy. It then writes one component row per distinct
 * component and one assembly row per pair. PrepareList must run before ProcessList, because it
 * fills the shared lists and starts the timer that diagnostic messages read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// One component-in-assembly pair, with the total quantity of that component over all of the
    /// assembly's component lines.
    /// </summary>
    public class CompAssy
    {
        public string AssyName { get; set; }

        public string CompName { get; set; }

        public double Quantity { get; set; }
        /// <summary>
        /// Joins the component and assembly names into the compList key; component "Bolt" in
        /// assembly "Kit" gives "Bolt::Kit".
        /// </summary>
        public static String Separator { get { return "::"; } }

        public CompAssy(string inAssy, string inComp)
        {
            this.AssyName = inAssy;
            this.CompName = inComp;
            // Starts at zero; callers set the first line's quantity right after construction.
            this.Quantity = 0;
        }

    }
        
    public class WhereUsedProcess
    {
        /// <summary>
        /// Supplies the session for every Assembly and Item created here and the custom field
        /// definitions set in PrepareListCommon.
        /// </summary>
        protected CCRQParmCommon companyParm;
        protected SortedList<String, Quick.Assembly> assemblySearchList;
        protected SortedList<String, Quick.Item> itemSearchList;
        /// <summary>
        /// The key starts with the component name, so walking it in key order keeps all pairs of
        /// one component together, which the row-building loop relies on.
        /// </summary>
        protected SortedList<String, CompAssy> compList;
        /// <summary>
        /// Created in PrepareListCommon; DiagnosticMessage reads it, so diagnostics need
        /// preparation to have run first.
        /// </summary>
        protected DALROTIXTimer timing;
        protected Quick.Assembly workAssembly;
        protected Quick.Item workItem;

        /// <summary>
        /// When false, DiagnosticMessage returns at once and nothing is logged.
        /// </summary>
        public bool diagnostic { get; set; }

        /// <summary>
        /// These three flags are not read in this class; WhereUsedProcessAlt uses them to choose
        /// how lists are loaded and searched.
        /// </summary>
        public bool fastItem { get; set; }

        public bool fastAssy { get; set; }

        public bool shortItem { get; set; }        

        /// <summary>
        /// Optional; when null, diagnostics go only to the logger.
        /// </summary>
        public DevExpress.XtraEditors.ListBoxControl diagnosticList {get; set;}

        public WhereUsedProcess(CCRQParmCommon inParm)
        {
            companyParm = inParm;
            diagnostic = false;
        }

        /// <summary>
        /// Loads complete assembly and item lists, keyed for lookup by full name in ProcessList,
        /// and logs their counts when diagnostics are on.
        /// </summary>
        public virtual void PrepareList()
        {
            PrepareListCommon();
            DiagnosticMessage("Starting assembly");
            assemblySearchList = workAssembly.SortList(new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));
            DiagnosticMessage(String.Format("assembly sortlist: {0}",assemblySearchList.Count));
            itemSearchList = workItem.SortList(new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));
            DiagnosticMessage(String.Format("item sortlist: {0}",itemSearchList.Count));  
        }

        /// <summary>
        /// Resets shared state for a new run: it clears the list box, restarts the timer, applies
        /// the item custom field definitions and creates fresh prototype objects and empty lists.
        /// The definitions are set before any item is loaded or any ItemCustomField value is read.
        /// </summary>
        protected void PrepareListCommon()
        {
            if (diagnosticList != null) diagnosticList.Items.Clear();
            timing = new DALROTIXTimer();
            Quick.Item.SetCustomFieldDefinitions(companyParm);
            workAssembly = new DALROTIX.Quick.Assembly(companyParm.CurrentSession);
            assemblySearchList = new SortedList<String, DALROTIX.Quick.Assembly>();
            workItem = new Quick.Item(companyParm.CurrentSession);
            itemSearchList = new SortedList<String, Quick.Item>();
        }

        /// <summary>
        /// Each message carries the elapsed time since PrepareListCommon, and the list box is
        /// refreshed after each add so progress shows during the long loops.
        /// </summary>
        protected void DiagnosticMessage(String msg)
        {
            if (!diagnostic) return;

            string message = String.Format("{0}: {1})",msg,timing.Elapsed());           
            DALROTIXInfo.CurrentLogger.logInfo(message);
            if (diagnosticList != null)
            {
                diagnosticList.Items.Add(message);
                diagnosticList.Refresh();
            }            
        }

        /// <summary>
        /// Works in two passes: first it gathers summed quantities into compList, then it walks
        /// compList in key order to build component and assembly rows. It returns the filled
        /// dataset, or an empty one if PrepareList has not run.
        /// </summary>
        public virtual dtaWhereUsed ProcessList(BaseIIForm workingForm)
        {
            Quick.Item webItem;
            Dictionary<int, string> itemCustomValues;
            dtaWhereUsed dtaWhereUsed = new dtaWhereUsed();

            // Null lists mean PrepareList has not run; an empty dataset is returned rather than an
            // exception.
            if ((assemblySearchList == null) || (itemSearchList == null)) return dtaWhereUsed;
            try
            {                   
                // A new list on each call, so repeated runs do not add onto earlier totals.
                compList = new SortedList<string, CompAssy>();

                workingForm.StatusWait("Analyzing Assemblies");
                DiagnosticMessage("Analyzing Assemblies");
                // The progress bar has one step per assembly in the first pass.
                workingForm.ProgBarStart(assemblySearchList.Count);
                foreach (KeyValuePair<string, Quick.Assembly> pair in assemblySearchList)
                {
                    Quick.Assembly assyItem = pair.Value;
                    workingForm.ProgBarStep();
                    for (int i = 0; i < assyItem.ComponentCount; ++i)
                    {
                        // A component line whose name is not in the item list is skipped, and no
                        // pair is recorded for it.
                        Quick.Item compItem = DALROTIX.Quick.Item.ListFind(assyItem.AssemblyComponent(i).FullName,itemSearchList);
                        if (compItem != null)
                        {
                            try
                            {
                                String key = compItem.FullName + CompAssy.Separator + assyItem.FullName;
                                CompAssy compAssy;
                                // A component listed more than once in one assembly adds up: lines
                                // Bolt 2 and Bolt 3 in Kit give key "Bolt::Kit" with quantity 5.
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
                            catch (Exception e)
                            {
                                // A failure on one component line is logged, and the loop goes on
                                // with the next line.
                                DALROTIXInfo.CurrentLogger.logError(e.Message);
                            }
                        }
                    }
                }

                DiagnosticMessage(String.Format("build database: {0}", compList.Count));   

                workingForm.ProgBarEnd();
                workingForm.StatusWait("Building database");
                workingForm.ProgBarStart(compList.Count);
                // prevName holds the previous pair's component; because the keys sort by component
                // first, a change marks the first pair of a new component, and only then is a
                // component row made.
                String prevName = "";
                foreach (KeyValuePair<string, CompAssy> pair in compList)
                {
                    workingForm.ProgBarStep();
                    CompAssy compAssy = pair.Value;                    
                    if (compAssy.CompName != prevName)
                    {
                        // prevName is updated before the lookup, so a component whose lookup or
                        // copy fails is not tried again for its later pairs.
                        prevName = compAssy.CompName;
                        dtaWhereUsed.ComponentDataRow compRow = dtaWhereUsed.ComponentData.NewComponentDataRow();
                        compRow.ComponentFullName = compAssy.CompName;
                        webItem = DALROTIX.Quick.Item.ListFind(compAssy.CompName, itemSearchList);
                        // If the item is not found or copying throws, this component gets no
                        // component row, but its assembly rows are still added below.
                        if (webItem != null)
                        {
                            try
                            {
                                compRow.Type = webItem.ItemType.ToString();
                                compRow.Name = webItem.Name;
                                compRow.IsActive = webItem.IsActive;
                                compRow.Parent = webItem.ParentName;
                                compRow.ManPartNumber = webItem.ManufacturersPartNumber;
                                compRow.UnitOfMeasure = webItem.UnitOfMeasure;
                                compRow.SalesTaxCode = webItem.SalesTaxCodeName;
                                compRow.SalesDescription = webItem.Description;
                                compRow.SalesPrice = webItem.SalesPrice;
                                compRow.IncomeAccount = webItem.IncomeAccountName;
                                compRow.PurchaseDescription = webItem.PurchaseDescription;
                                compRow.ItemCost = webItem.PurchaseCost;
                                compRow.COGSAccount = webItem.COGSAccountName;
                                compRow.PreferredVendor = webItem.PreferredVendorName;
                                compRow.AssetAccount = webItem.AssetAccountName;
                                compRow.ReorderBuildPoint = webItem.ReorderBuildPoint;
                                compRow.QuantityOnHand = webItem.QuantityOnHand;
                                compRow.AverageCost = webItem.AverageCost;
                                compRow.QuantityOnOrder = webItem.QuantityOnOrder;
                                compRow.QuantityOnSalesOrder = webItem.QuantityOnSaleOrder;
                                // Only custom field keys 1 to 5 are copied, to ItemOption001
                                // through ItemOption005; a missing key leaves that column unset.
                                itemCustomValues = webItem.ItemCustomField();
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
                            }
                        }                        
                    }
                    // One assembly row per pair, added whether or not the component row was.
                    dtaWhereUsed.AssemblyDataRow assyRow = dtaWhereUsed.AssemblyData.NewAssemblyDataRow();
                    try
                    {
                        assyRow.ComponentFullName = compAssy.CompName;
                        assyRow.AssemblyFullName = compAssy.AssyName;
                        assyRow.QuantityUsedInAssembly = compAssy.Quantity;
                        // The assembly is looked up in the assembly list; if it is not found, the
                        // row keeps only the two names and the quantity.
                        Quick.Item assyItem = DALROTIX.Quick.Assembly.ListFind(compAssy.AssyName, assemblySearchList);
                        if (assyItem != null)
                        {
                            assyRow.Type = assyItem.ItemType.ToString();
                            assyRow.Name = assyItem.Name;
                            assyRow.IsActive = assyItem.IsActive;
                            assyRow.Parent = assyItem.ParentName;
                            assyRow.ManPartNumber = assyItem.ManufacturersPartNumber;
                            assyRow.UnitOfMeasure = assyItem.UnitOfMeasure;
                            assyRow.SalesTaxCode = assyItem.SalesTaxCodeName;
                            assyRow.SalesDescription = assyItem.Description;
                            assyRow.SalesPrice = assyItem.SalesPrice;
                            assyRow.IncomeAccount = assyItem.IncomeAccountName;
                            assyRow.PurchaseDescription = assyItem.PurchaseDescription;
                            assyRow.ItemCost = assyItem.PurchaseCost;
                            assyRow.COGSAccount = assyItem.COGSAccountName;
                            assyRow.PreferredVendor = assyItem.PreferredVendorName;
                            assyRow.AssetAccount = assyItem.AssetAccountName;
                            assyRow.ReorderBuildPoint = assyItem.ReorderBuildPoint;
                            assyRow.QuantityOnHand = assyItem.QuantityOnHand;
                            assyRow.AverageCost = assyItem.AverageCost;
                            assyRow.QuantityOnOrder = assyItem.QuantityOnOrder;
                            assyRow.QuantityOnSalesOrder = assyItem.QuantityOnSaleOrder;
                            itemCustomValues = assyItem.ItemCustomField();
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
                        dtaWhereUsed.AssemblyData.AddAssemblyDataRow(assyRow);
                    }
                    catch (Exception e) 
                    {
                        // If any copy throws, this assembly row is not added; the error is logged
                        // and the next pair is processed.
                        DALROTIXInfo.CurrentLogger.logError(e.Message);
                    }
                }                    
            }
            catch (Exception ex)
            {
                // Errors outside the per-row handlers leave the method, and the finally block
                // still ends the progress bar.
                throw ex;
            }
            finally
            {
                // Runs on success and on failure; on success the bar was already ended once after
                // the first pass and is ended again here after the second.
                workingForm.ProgBarEnd();
                DiagnosticMessage("Complete");
            }
            return dtaWhereUsed;
        }
    }
}
