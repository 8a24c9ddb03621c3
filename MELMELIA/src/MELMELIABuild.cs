/*
 * Posts assembly builds through the session held in companyParm and records each posted build in a
 * dtaBuild dataset. Build either builds only the top assembly, or in full-level mode first builds
 * every Item row of the explosion's RequiredData, ordered by LowLevel descending, and then the top
 * one. Each build goes through buildSingleAssembly, which explodes the assembly, posts the build,
 * can post a yield inventory adjustment, and records every posted transaction in a SortedList
 * shared across the whole Build call. If any step returns false, Build walks that list and tries
 * to delete each recorded transaction. The static yield settings on Quick.Assembly are set at the
 * start of each Build and read by the steps after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Quick = DALROTIX.Quick;


namespace DALROTIX
{
    class MELMELIABuild
    {
        /// <summary>
        /// Supplies the session for every build and adjustment, plus the yield custom field used
        /// when UseYieldCalculation is on.
        /// </summary>
        Quick.MELMELIAParmCommon companyParm;
        /// <summary>
        /// The top assembly for Build; its FullName names the final build and its
        /// MasterData.RequiredData lists the sub-assemblies in full-level mode.
        /// </summary>
        MELMELIAExplosion assy;
        DALROTIXResult resultRep;
        string _Memo;

        /// <summary>
        /// Static, so one setting is shared by every instance; BuildTable reads it to decide where
        /// component rows come from. The static constructor sets it to true.
        /// </summary>
        static public bool UseBuildTransaction { get; set; }
        /// <summary>
        /// When true, Build sets Quick.Assembly.YieldParm, and buildSingleAssembly refreshes update
        /// values and posts a yield adjustment after each build that is not pending.
        /// </summary>
        public bool UseYieldCalculation { get; set; }
        public string Memo
        {
            get { return _Memo; }
            // Every stored value passes through maxString with a limit of 4095;
            // buildSingleAssembly copies it to a build only when it is not blank.
            set { _Memo = DALROTIXConvert.maxString(value, 4095); }
        }

        public MELMELIABuild(Quick.MELMELIAParmCommon inParm, MELMELIAExplosion inAssy, DALROTIXResult inResult)
        {
            companyParm = inParm;
            assy = inAssy;
            resultRep = inResult;
        }

        /// <summary>
        /// Runs before the first use of the class, so UseBuildTransaction starts as true unless a
        /// caller changes it.
        /// </summary>
        static MELMELIABuild()
        {
            MELMELIABuild.UseBuildTransaction = true;
        }

        /// <summary>
        /// Returns true only if every attempted build succeeded; resultMessage is set to "Build
        /// succeeded" or "Build failed". On failure, transactions already posted in this call are
        /// deleted where possible, so a partial multi-level build is rolled back.
        /// </summary>
        public bool Build(BaseIIForm sourceForm,
            bool fullLevel, double buildQuantity, DateTime buildDate,
            string buildSite, string buildLotSerial, bool allowPending,
            dtaBuild dsBuild, DALROTIXAssy dsAssy,
            out string resultMessage)
        {
            string partNo;
            double quantityToBuild;
            bool result = true;

            // YieldParm is static on Quick.Assembly, so this value holds for all code that reads
            // it until the next Build call; null turns off the master-level yield scaling below.
            if (UseYieldCalculation)
            {
                DALROTIX.Quick.Assembly.YieldParm = companyParm.YieldCustomField;
            }
            else
            {
                DALROTIX.Quick.Assembly.YieldParm = null;
            }


            resultMessage = "";
            // contains all the builds and adjustments made, so that we can try to undo them in case of errors
            SortedList<string, Quick.enTransactionType> buildsMade =
                new SortedList<string, Quick.enTransactionType>();
            // The undo list is keyed by transaction ID, so deletions run in key order rather than
            // posting order. A duplicate key makes Add throw; inside buildSingleAssembly that
            // exception is caught and the step returns false.
            try
            {
                // Paired with StatusClose in the finally block, so the wait status is cleared even
                // when an exception escapes.
                sourceForm.StatusWait(string.Format("Building {0}...", assy.FullName));

                if (fullLevel) // build all
                {
                    using (DataView view =
                            new DataView(assy.MasterData.RequiredData))
                    {
                        // Keeps only Item rows. Sorting by LowLevel descending builds rows with
                        // higher LowLevel values first, which puts deeper sub-assemblies ahead of
                        // their parents when LowLevel grows with depth.
                        view.RowFilter = string.Format("Type = '{0}'", Quick.enObjectType.Item);
                        view.Sort = "LowLevel DESC";
                        if (view.Count > 0)
                        {
                            for (int loop = 0; loop < view.Count; loop++)
                            {
                                partNo = view[loop]["ItemID"].ToString();
                                // The Build column is read as text and converted; a quantity of
                                // zero or less makes buildSingleAssembly skip that row and still
                                // return true.
                                quantityToBuild = DALROTIXConvert.Double(view[loop]["Build"].ToString());
                                result = buildSingleAssembly(resultRep,
                                    partNo, quantityToBuild, buildDate, buildSite, buildLotSerial, allowPending,
                                    buildsMade, dsBuild, dsAssy);
                                // Stops at the first failed sub-assembly, so the remaining rows
                                // and the top assembly are not built and the undo below runs.
                                if (!result)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    if (result) // success so far. Build the top assembly now
                    {
                        // When master yield is on, the top build quantity is divided by the yield
                        // value. For example, buildQuantity 100 with yield 0.8 gives 125, rounded
                        // to the nearest YieldRounding step. A yield of zero or less is treated as
                        // 1, which leaves the quantity as asked.
                        double yieldAdjustment = buildQuantity;

                        if (DALROTIX.Quick.Assembly.YieldParm != null && DALROTIX.Quick.Assembly.YieldIncludeMaster)
                        {
                            double yieldValue = assy.getFieldDouble(DALROTIX.Quick.Assembly.YieldParm.mapClassification());
                            if (yieldValue <= 0) { yieldValue = 1;  }
                            yieldAdjustment = DALROTIXConvert.Rounding(Quick.enRoundingType.Nearest, DALROTIX.Quick.Assembly.YieldRounding, yieldAdjustment / yieldValue);
                        }

                        partNo = assy.FullName;
                        result = buildSingleAssembly(resultRep,
                            partNo, yieldAdjustment, buildDate, buildSite, buildLotSerial, allowPending,
                            buildsMade, dsBuild, dsAssy);
                    }
                    else
                    {
                        // result is already false here, so the undo pass below deletes the
                        // sub-assembly builds that did succeed.
                        resultRep.Post(ENLogRequest.Both, assy.FullName, enResultStatus.failure, "Assembly not built");
                    }
                }
                else // only one level
                {
                    // Single-level mode builds only the top assembly with the quantity as given,
                    // with no master yield scaling.
                    partNo = assy.FullName;
                    result = buildSingleAssembly(resultRep,
                        partNo, buildQuantity, buildDate, buildSite, buildLotSerial, allowPending,
                        buildsMade, dsBuild, dsAssy);
                }

                if (!result) // build or adjustment error occurred
                {
                    // Starts empty so that, if DeleteTransaction throws, the error is posted under
                    // the previous name or under an empty one.
                    string fullName = "";

                    resultMessage = "Build failed";
                    foreach (KeyValuePair<string, Quick.enTransactionType> transData in buildsMade)  // && undo
                    {
                        try
                        {
                            // Deletes by the recorded ID and type; the returned name is used only
                            // for the log line.
                            fullName = Quick.BaseFileObject.DeleteTransaction(transData.Key, transData.Value);

                            if (transData.Value == Quick.enTransactionType.InventoryAdjust)
                            {
                                resultRep.Post(ENLogRequest.Both, fullName, enResultStatus.success, "Deleting adjustment");
                            }
                            else
                            {
                                resultRep.Post(ENLogRequest.Both, fullName, enResultStatus.success, "Deleting Build");
                            }
                        }
                        catch (Exception failure)
                        {
                            string failureText = string.Format("QuickBooks will not delete this transaction. Please delete it manually. {0}", failure.Message);
                            // A failed delete is logged to the file only, and the loop goes on to
                            // the remaining transactions.
                            resultRep.Post(ENLogRequest.File, fullName, enResultStatus.error, failureText);
                        }
                    }
                }
                else
                {
                    resultMessage = "Build succeeded";
                }
            }
            finally
            {
                sourceForm.StatusClose();
            }
            return (result);
        }


        /// <summary>
        /// Builds one assembly and appends each posted transaction to listBuilt for possible undo.
        /// Returns true when quantity is zero or less (nothing is done), and false when the
        /// assembly is not found, the build is refused, or any exception escapes. A failed yield
        /// adjustment does not change the result. The resultRep parameter hides the field of the
        /// same name.
        /// </summary>
        bool buildSingleAssembly(DALROTIXResult resultRep,
            string assyName, double quantity, DateTime buildDate, string buildsite, string buildLotSerial, bool allowPending,
            SortedList<string, Quick.enTransactionType> listBuilt,
            dtaBuild dsBuild, DALROTIXAssy dsAssembly)
        {
            bool result = true;
            string summary, memo, fullName;
            bool startup = false;
            // The message prefix names the top assembly held in assy together with this quantity,
            // while the posts themselves are keyed by assyName.
            string errorText = string.Format("Build Assembly for: {0} qty {1}", assy.FullName, quantity);

            try
            {
                if (quantity > 0)
                { 
                    // Looks the name up in the shared master dataset; if it is not found, a
                    // failure is logged to the file and false is returned.
                    if (DALROTIXDatasetItem.MasterDataSet.Find(assyName, out Quick.Assembly foundAssy))
                    {
                        // MELMELIA Assy is am assembly, but needs to full functionality.
                        MELMELIAExplosion explosion = new MELMELIAExplosion(companyParm, foundAssy, dsAssembly);
                        // What you have to do is explode the assembly, which builds everything out.

                        explosion.Explode(true, quantity, false, ref startup);
                        // The explosion has already been computed for this quantity and is passed
                        // to Build, which posts the assembly build through the current session.
                        Quick.BuildAssembly build2QB = new Quick.BuildAssembly(companyParm.CurrentSession);
                        if (UseYieldCalculation)
                        {
                            build2QB.SetUpdateValues(DALROTIXDatasetItem.MasterDataSet.DateFilter);
                        }
                        if (!DALROTIXConvert.IsBlank(this.Memo))
                        {
                            build2QB.Memo = this.Memo;
                        }
                        // On success, fullName names the posted build and memo carries the value
                        // recorded as the undo key in listBuilt.
                        if (build2QB.Build(explosion, quantity, buildDate, allowPending, buildsite, buildLotSerial, out fullName, out memo))
                        {
                            listBuilt.Add(memo, Quick.enTransactionType.AssemblyBuild);
                            // Adds this build's header and component rows to dsBuild; errors there
                            // are logged and do not fail the build.
                            BuildTable(build2QB, explosion, dsBuild);
                            summary = String.Format("{0}: job {1}",errorText,fullName);
                            resultRep.Post(ENLogRequest.Both, assyName, enResultStatus.info, summary);

                            if (UseYieldCalculation)
                            {
                                // A pending build gets only a warning; no yield adjustment is
                                // posted.
                                if (build2QB.IsPending)
                                {
                                    resultRep.Post(ENLogRequest.Both, assyName, enResultStatus.warning, "No Yield Calculation, is pending");
                                }
                                else
                                {
                                    // Adjustment is the extra output from yield. For example,
                                    // yield 1.1 and quantity 50 give 55 − 50 = 5, rounded to the
                                    // nearest YieldRounding step. A yield of 1 or less gives zero
                                    // or a negative amount, which the check below skips.
                                    double yieldQuantity = explosion.getFieldDouble(companyParm.YieldCustomField.mapClassification());
                                    double adjustQuantity = DALROTIXConvert.Rounding(Quick.enRoundingType.Nearest, 
                                        DALROTIX.Quick.Assembly.YieldRounding, 
                                        (yieldQuantity * quantity) - quantity);
                                    // When on-hand quantity is negative, no adjustment is posted;
                                    // the build still counts as a success.
                                    if (explosion.QuantityOnHand < 0)
                                    {
                                        resultRep.Post(ENLogRequest.Both, explosion.FullName, enResultStatus.warning, "Cannot adjust yield, quantity on hand < 0");
                                    }
                                    else
                                    { 
                                        if (yieldQuantity > 0 && adjustQuantity > 0)
                                        {
                                            // A quantity-only adjustment against the assembly's
                                            // asset account.
                                            Quick.InventoryAdjustment adjust = new Quick.InventoryAdjustment(companyParm.CurrentSession, Quick.enInventoryAdjustmentType.QtyOnly);
                                            adjust.AccountRef = explosion.AssetAccount;
                                            try
                                            {
                                                // The adjustment sets a new total rather than a
                                                // delta. For example, QOH 10 at average cost 4.5
                                                // gives value 45 and new quantity 10 + 5 = 15; the
                                                // value is passed along unchanged.
                                                double avgCost = explosion.AverageCost * explosion.QuantityOnHand;
                                                double newAdjQty = explosion.QuantityOnHand + adjustQuantity;

                                                DALROTIXInfo.CurrentLogger.logAlways(string.Format("Assembly Yield Adjust for {0}: QOH {1}, Avg {2}, adjustQuantity {3}",
                                                        explosion.FullName,
                                                        explosion.QuantityOnHand,
                                                        explosion.AverageCost,
                                                        adjustQuantity));

                                                adjust.Adjust(explosion.FullName, newAdjQty, avgCost);
                                                adjust.Memo = string.Format("MELMELIA yield adjustment: {0}", yieldQuantity);
                                                // Only a posted adjustment is added to the undo
                                                // list; a refused one is logged to the file and the
                                                // build result stays true.
                                                if (adjust.Post(buildDate, out summary, out memo))
                                                {
                                                    listBuilt.Add(adjust.ID, Quick.enTransactionType.InventoryAdjust);
                                                }
                                                else
                                                {
                                                    resultRep.Post(ENLogRequest.File, assyName, enResultStatus.error, summary);
                                                }
                                            }
                                            catch (Exception error)
                                            {
                                                // An adjustment exception shows a modal dialog and
                                                // is otherwise swallowed, so processing continues.
                                                using (DALROTIXError inform = new DALROTIXError("Adjustment error", error))
                                                {
                                                    inform.ShowDialog();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            DALROTIXInfo.CurrentLogger.logInfo(string.Format("Yield not adjusted:yieldQuantity {0}, adjustQuantity {1}", yieldQuantity, adjustQuantity));
                                        }
                                    }
                                }
                            } // done with yield adjustment
                        }
                        else
                        { 
                            // A refused build fails this step, which makes Build stop and undo
                            // what was already posted.
                            result = false;
                            summary = String.Format("Build Failed, QuickBooks will not issue. Quantity = {0}. {1}", quantity, fullName);
                            resultRep.Post(ENLogRequest.Both, assyName, enResultStatus.failure, summary);
                        }
                    }
                    else // can't find assembly
                    {
                        result = false;
                        resultRep.Post(ENLogRequest.File, assyName, enResultStatus.failure, "Cannot find assembly");
                    }
                }
            }
            catch (Exception failure)
            {
                // Any exception in this step shows a modal error dialog, then logs to the file and
                // returns false.
                string message = string.Format("Cannot build {0}", assyName);
                result = false;
                using (DALROTIXError inform = new DALROTIXError(message, failure))
                {
                    inform.ShowDialog();
                }
                resultRep.Post(ENLogRequest.File, assyName, enResultStatus.error, message);
            }
            return (result);
        }

        /// <summary>
        /// Adds one BuildTable row for the posted build and one ComponentTable row per component.
        /// Two separate try blocks mean an error in the header row does not stop the component
        /// rows. When dsBuild is null, the rows go into a new local dtaBuild and are not returned
        /// to the caller.
        /// </summary>
        static void BuildTable(Quick.BuildAssembly SourceBuild, MELMELIAExplosion assemblyBeingBuilt, dtaBuild dsBuild)
        {
            if (dsBuild == null)
            {
                dsBuild = new dtaBuild();
            }
            dtaBuild.BuildTableRow buildRow = dsBuild.BuildTable.NewBuildTableRow();
            try
            {
                buildRow.BuildRefNumber = SourceBuild.FullName;
                buildRow.AssemblyItemID = SourceBuild.AssemblyToBuild.FullName;
                buildRow.BuildDate = SourceBuild.TxnDate;
                buildRow.Memo = SourceBuild.Memo;
                buildRow.IsPending = SourceBuild.IsPending;
                buildRow.QuantityToBuild = SourceBuild.QuantityToBuild;
                buildRow.QuantityCanBuild = SourceBuild.QuantityCanBuild;
                buildRow.QuantityOnHand = SourceBuild.QuantityOnHand;    // pre-build
                buildRow.QuantityOnSalesOrder = SourceBuild.QuantityOnSalesOrder;     // pre-build
                buildRow.Description = assemblyBeingBuilt.Description;
                buildRow.AverageCost = assemblyBeingBuilt.AverageCost;
                buildRow.SalesPrice = assemblyBeingBuilt.SalesPrice;
                buildRow.PreferredVendor = assemblyBeingBuilt.PreferredVendorName;
                buildRow.ItemCost = assemblyBeingBuilt.PurchaseCost;
                buildRow.ReorderBuildPoint = assemblyBeingBuilt.ReorderBuildPoint;
                buildRow.PurchaseDescription = assemblyBeingBuilt.PurchaseDescription;
                buildRow.IsActive = assemblyBeingBuilt.IsActive;
                buildRow.ManPartNumber = assemblyBeingBuilt.ManufacturersPartNumber;

                buildRow.QuantityOnPO = assemblyBeingBuilt.QuantityOnOrder;
                dsBuild.BuildTable.AddBuildTableRow(buildRow);
            }
            catch (Exception error)
            {
                DALROTIXInfo.CurrentLogger.logError(error.Message);
            }

            try
            {
                // True reads components from the posted build transaction; false reads them from
                // the assembly's bill of materials and computes the needed quantities.
                if (MELMELIABuild.UseBuildTransaction)
                {
                    // next part is to pupulate the component table
                    int seqNo = 1;
                    foreach (Quick.BuildAssemblyDetail comp in SourceBuild.Components)
                    {
                        dtaBuild.ComponentTableRow compRow = dsBuild.ComponentTable.NewComponentTableRow();
                        compRow.BuildRefNumber = SourceBuild.FullName;
                        // Sequence numbers start at 1 for each build and follow the order of the
                        // build's Components.
                        compRow.BuildSequence = seqNo++;
                        compRow.ItemID = comp.ItemRefName;
                        compRow.Description = comp.Description;
                        compRow.QuantityOnHand = comp.QuantityOnHand;
                        compRow.QuantityNeeded = comp.QuantityNeeded;
                        // Extra item details are filled in only when the component is found in the
                        // master dataset.
                        if (DALROTIXDatasetItem.MasterDataSet.Find(comp.ItemRefName, out Quick.Item findItem))
                        {
                            GetDetails(compRow, findItem);
                        }
                        dsBuild.ComponentTable.AddComponentTableRow(compRow);
                    }
                }
                else   // MELMELIABuild.UseBuildTransaction == false;
                {
                    for (int loop = 0; loop < assemblyBeingBuilt.ComponentCount; loop++)
                    {
                        Quick.BOMComponent comp = assemblyBeingBuilt.AssemblyComponent(loop);
                        dtaBuild.ComponentTableRow compRow = dsBuild.ComponentTable.NewComponentTableRow();
                        compRow.BuildRefNumber = SourceBuild.FullName;
                        compRow.BuildSequence = loop + 1;
                        compRow.ItemID = comp.ComponentItem.FullName;
                        compRow.Description = comp.ComponentItem.Description;
                        compRow.QuantityOnHand = comp.ComponentItem.QuantityOnHand;
                        // Needed quantity is the build quantity times the per-unit BOM quantity,
                        // then rounded. For example, 20 × 2.5 gives 50.
                        compRow.QuantityNeeded = Quick.CCRQConvert.QuantityRound(SourceBuild.QuantityToBuild * comp.Quantity);
                        GetDetails(compRow, comp.ComponentItem);
                        dsBuild.ComponentTable.AddComponentTableRow(compRow);
                    }
                }
            }
            catch (Exception error)
            {
                DALROTIXInfo.CurrentLogger.logError(error.Message);
            }
        }

        /// <summary>
        /// Copies item type, cost, price, vendor, reorder and order quantities, and active flag
        /// from the item onto a component row; the caller makes sure findItem has been found.
        /// </summary>
        static void GetDetails(dtaBuild.ComponentTableRow detailRow, Quick.Item findItem)
        {
            detailRow.Type = findItem.ItemType.ToString();
            detailRow.AverageCost = findItem.AverageCost;
            detailRow.SalesPrice = findItem.SalesPrice;
            detailRow.PreferredVendor = findItem.PreferredVendorName;
            detailRow.ItemCost = findItem.PurchaseCost;
            detailRow.ManPartNumber = findItem.ManufacturersPartNumber;
            detailRow.ReorderBuildPoint = findItem.ReorderBuildPoint;
            detailRow.PurchaseDescription = findItem.PurchaseDescription;
            detailRow.QuantityOnPO = findItem.QuantityOnOrder;
            detailRow.QuantityOnSO = findItem.QuantityOnSaleOrder;
            detailRow.IsActive = findItem.IsActive;
        }
    }




}
