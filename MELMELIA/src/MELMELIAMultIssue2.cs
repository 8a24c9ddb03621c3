/*
 * Lists every assembly item from the shared item dataset in a grid, where the user enters a
 * quantity per row, and then either totals component requirements, posts builds, or prints and
 * displays bills of materials. ReloadAssy fills the grid: it sums quantities from the build
 * transactions returned by BuildAssyFilter(true), adds per-item stock figures, and seeds the
 * Required column from ListOfRequirements. companyItemData is set by ItemRefreshing, which runs
 * once during setup and again on each dataset event until FormClosing unsubscribes. The Build,
 * Requirements and Print paths each write the static Assembly yield settings before exploding
 * anything. Within one click, every row's explosion shares a single dataset, and later reports or
 * displays are built from that dataset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DALROTIX.Quick;
using DALROTIX;

namespace DALROTIX
{
    public partial class MELMELIAMultIssue2 : DALROTIX.BaseIIForm
    {
        /// <summary>
        /// Company parameters: checkbox states and default report names are read from it on load
        /// and written back and saved after a build.
        /// </summary>
        private MELMELIAParmCommon companyParm;
        /// <summary>
        /// Item dataset that every Find lookup goes through. It is set by ItemRefreshing, not by
        /// the constructors, so it is null until the first ItemRefreshing call in Initialsetup.
        /// </summary>
        private DALROTIXDatasetItem companyItemData;
        /// <summary>
        /// Copied from companyParm once during setup. When true, ReloadAssy skips the per-assembly
        /// BuildLimit call and Load hides the Can Build column.
        /// </summary>
        private bool skipCanBuild;
        /// <summary>
        /// True only for the constructor without an initial list. Load then hides the shortage
        /// column and the Use Shortage checkbox, so quantities always come from the Required
        /// column.
        /// </summary>
        private bool skipShowShort;
        /// <summary>
        /// Set true at the start of btnRequirements_Click and cleared by mProcess after the first
        /// assembly it finds, so only that first explosion receives true.
        /// </summary>
        private bool reset;
        /// <summary>
        /// Rebuilt on every Build or Requirements click. Builds, explosions and not-found items all
        /// post into it, and it is shown or handed to the requirements display at the end.
        /// </summary>
        private DALROTIXResult results;
        /// <summary>
        /// Maps assembly full names to quantities, and ReloadAssy reads it to fill the Required
        /// column. Only btnBuild_Click refills it, from the rows it processes, and btnClear_Click
        /// empties it, so edits made only in the grid are not stored here.
        /// </summary>
        private RequiredList ListOfRequirements;

        /// <summary>
        /// Starts with an empty requirement list and hides the shortage column and checkbox.
        /// </summary>
        public MELMELIAMultIssue2(MELMELIAParmCommon inParm, DALROTIXDatasetItem inItemData)
        {
            Initialsetup(inParm, inItemData, null);
            // Set after Initialsetup returns. That is early enough, because only the Load handler
            // reads it.
            skipShowShort = true;
        }

        /// <summary>
        /// Uses the caller's list object as the requirement source, so the grid opens with those
        /// quantities and the shortage column is shown.
        /// </summary>
        public MELMELIAMultIssue2(MELMELIAParmCommon inParm, DALROTIXDatasetItem inItemData, RequiredList initialReqList)
        {
            Initialsetup(inParm, inItemData, initialReqList);
            skipShowShort = false;
        }

        /// <summary>
        /// Shared setup for both constructors. The order matters: controls must exist, and
        /// ListOfRequirements, companyParm, skipCanBuild and the build date must be set before
        /// ItemRefreshing runs, because ReloadAssy reads all of them.
        /// </summary>
        private void Initialsetup(MELMELIAParmCommon inParm, DALROTIXDatasetItem inItemData, RequiredList initialReqList)
        {
            InitializeComponent();
            if (initialReqList == null)
            {
                // A null list is replaced with an empty one so that ReloadAssy can call
                // FindRequirement without a null check.
                ListOfRequirements = new RequiredList();
            }
            else
            {
                ListOfRequirements = initialReqList;
            }
            companyParm = inParm;
            // Index 1 is the "Full Level" item whose value is true. The click handlers cast
            // EditValue to bool, so both explosion choices default to full.
            radExplosion.SelectedIndex = 1;
            rgPrintExplosion.SelectedIndex = 1;
            // Registers the grid with the parmlet machinery under the key "MELMELIAMultIssue"; the
            // ExcelFileName below is set on it.
            ParmletGridAdv pg = new ParmletGridAdv("MELMELIAMultIssue", companyParm.ApplicationParm, dgAssemblyList, this);
            {
                pg.ExcelFileName = "MultIssue.xls";
            }
            SetParmlet(new ParmletWindow[] { pg });
            EnableActivity = true;
            // Must come before ItemRefreshing, because ReloadAssy checks it before calling
            // BuildLimit for each assembly.
            skipCanBuild = companyParm.SkipCanBuild.Enabled;
            InfoMessage = new string[] { "With this form you can select multiple Assembly items ", " to build. You can generate a requirement list for all ", " assemblies. You have the option to issue a pending build, ", " or a full build if there isn't a shortage" };

            // Set before the first load because ReloadAssy passes this date to BuildLimit. The
            // EditValueChanged handler is attached only in Load, so this assignment does not
            // trigger a revaluation.
            dateBuildDate.DateTime = inItemData.DateFilter;
            // Called directly for the first load. This assigns companyItemData, which the
            // subscription on the next line needs.
            ItemRefreshing(new DALROTIXDatasetEventArgs(inItemData));
            // From now on, every dataset event reassigns companyItemData and rebuilds the grid.
            companyItemData.SubscribeEvent(new DALROTIXDatasetEventHandler(ItemRefreshing));
        }

        protected void ItemRefreshing(DALROTIXDatasetEventArgs e)
        {
            // The as-cast yields null for any other data type. Every later Find in this form goes
            // through whatever object is stored here.
            companyItemData = e.Data as DALROTIXDatasetItem;
            // Also publishes the dataset through the static MasterDataSet, so the newest dataset
            // becomes the shared master, not just this form's copy.
            DALROTIXDatasetItem.MasterDataSet = companyItemData;
            ReloadAssy();
        }

        /// <summary>
        /// Applies saved settings and environment-dependent visibility once the form loads. It
        /// attaches the date handler last, so earlier date assignments cause no revaluation.
        /// </summary>
        private void MELMELIAMultIssue2_Load(object sender, EventArgs e)
        {
            chkUseSubs.Checked = companyParm.UseAvailableSubAssembly.Enabled;
            // Allow Pending Builds is enabled only when the session passes VersionTest(7).
            // Otherwise it stays disabled, as the designer sets it, and btnBuild_Click reads it as
            // unchecked.
            if (companyParm.CurrentSession.VersionTest(7) == true)
            {
                chkAllowPending.Enabled = true;
            }
            else
            {
                chkAllowPending.Enabled = false;
            }

            chkBOMFull.Checked = companyParm.ChkBOMFull.Enabled;
            chkBOMSingle.Checked = companyParm.ChkBOMSingle.Enabled;
            chkBuild.Checked = companyParm.ChkBuild.Enabled;

            // Yield controls appear only when the yield custom field is enabled and the session is
            // in single file mode or the product is Enterprise. Otherwise they stay hidden and
            // unchecked, so every click handler clears the static yield settings.
            if (companyParm.YieldCustomField.Enabled == true
                && (companyParm.CurrentSession.FileModeSingle == true
                || Session.ActiveSession.QBProduct == enQBProduct.enEnterprise)
              )
            {
                // Visible is set before Checked because chkYield_CheckedChanged shows the master
                // option only while chkYield is visible.
                chkYield.Visible = true;
                chkYield.Checked = true;
                chkYieldMaster.Visible = true;
                chkYieldPrint.Visible = true;
                chkYieldPrint.Checked = true;
                chkYieldPrintMaster.Visible = true;
            }
            else
            {
                chkYield.Checked = false;
                chkYieldPrint.Checked = false;
            }
            if (skipCanBuild == true)
            {
                colQtyCanBuild.Visible = false;
            }

            if (skipShowShort == true)
            {
                colQtyShort.Visible = false;
                chkUseShort.Visible = false;
            }

            // The build date stays disabled, as the designer sets it, unless this parameter is
            // enabled. In that case the date set during setup is used unchanged.
            if (companyParm.EnableBuildDate.Enabled == true)
            {
                dateBuildDate.Enabled = true;
                lblBuildDate.Enabled = true;
            }
            ((BaseEdit)dateBuildDate).EditValueChanged += new EventHandler(dateBuildDate_EditValueChanged);
            // With multi-location inventory, the site combo lists the site names and preselects
            // the default site. Text editing is disabled, so EditValue is either null or one of
            // these names.
            if (global::DALROTIX.Quick.Session.ActiveSession.Preferences.IsMultiLocationInventoryEnabled == true)
            {
                lblSite.Visible = true;
                comboSite.Visible = true;
                comboSite.Properties.Items.AddRange(InventorySite.NameList(false));
                if (global::DALROTIX.Quick.InventorySite.DefaultSite != null)
                {
                    ((BaseEdit)comboSite).EditValue = global::DALROTIX.Quick.InventorySite.DefaultSite.FullName;
                }
            }
        }

        /// <summary>
        /// Sub-assembly balances can be chosen only with Full Level; at index 0 (Single Level) the
        /// checkbox is disabled.
        /// </summary>
        private void radExplosion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (radExplosion.SelectedIndex == 0)
            {
                chkUseSubs.Enabled = false;
            }
            else
            {
                chkUseSubs.Enabled = true;
            }
        }

        /// <summary>
        /// Reloads the grid from Quickbooks - and populates the required field with the preious
        /// value
        /// </summary>
        private void ReloadAssy()
        {
            // Two passes. The first sums the listed build transactions into two dictionaries keyed
            // by item name. The second creates one grid row per assembly found in the item
            // dataset.
            try
            {
                StatusMainWait("Building Lists...");
                BuildAssembly pendingBuilds = new BuildAssembly(companyParm.CurrentSession);
                Dictionary<string, double> toBuild = new Dictionary<string, double>();
                Dictionary<string, double> pendBuild = new Dictionary<string, double>();
                // The totals from this list feed the To Build and On Pend Build columns. A null
                // result simply leaves both dictionaries empty.
                BuildAssembly[] problist = pendingBuilds.List(new BuildAssyFilter(true));
                double dValue;
                string message;

                if (problist != null)
                {
                    // toBuild totals QuantityToBuild per assembly, and pendBuild totals
                    // QuantityNeeded per component. Example: builds of A for 5 and 3 give
                    // toBuild[A]=8, and if those builds need 10 and 6 of B, pendBuild[B]=16.
                    foreach (BuildAssembly plist in problist)
                    {
                        // A failing build transaction is logged and skipped. Amounts already added
                        // from its earlier components stay in pendBuild.
                        try
                        {
                            if (!toBuild.TryGetValue(plist.AssemblyToBuild.FullName, out dValue))
                            {
                                dValue = 0;
                            }
                            dValue += plist.QuantityToBuild;
                            toBuild[plist.AssemblyToBuild.FullName] = dValue;
                            foreach (BuildAssemblyDetail pDetail in plist.Components)
                            {
                                if (!pendBuild.TryGetValue(pDetail.ItemRefName, out dValue))
                                {
                                    dValue = 0;
                                }
                                dValue += pDetail.QuantityNeeded;
                                pendBuild[pDetail.ItemRefName] = dValue;
                            }
                        }
                        catch (Exception e)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }

                // A fresh dataset is created on each reload, and 1522 binds the grid straight to
                // its AssyData table, replacing the designer's binding to the old instance.
                dsMultAssyList = new dtaMultIssueList();
                StatusMainWait("Loading Assemblies...");
                dtaMultIssueList.AssyDataRow oneAssembly;
                Assembly itemFound;
                // Only item rows of type Assembly are considered, and each is looked up again
                // through Find. Items that Find cannot resolve get no grid row and no log entry.
                foreach (DALROTIXQuickItem.ItemDataRow drow
                    in (DALROTIXQuickItem.ItemDataRow[])companyItemData.Data.ItemData.Select("Type = 'Assembly'"))
                {
                    try
                    {
                        // Any exception while filling a row skips that row, and the catch below
                        // logs only the message.
                        oneAssembly = dsMultAssyList.AssyData.NewAssyDataRow();
                        if (companyItemData.Find(drow.FullName, out itemFound))
                        {
                            oneAssembly.ListID = itemFound.ID;
                            oneAssembly.FullName = itemFound.FullName;
                            oneAssembly.SalesDescription = itemFound.Description;
                            oneAssembly.PurchaseDescription = itemFound.PurchaseDescription;
                            oneAssembly.IncomeAccount = itemFound.IncomeAccountName;
                            oneAssembly.COGSAccount = itemFound.COGSAccountName;
                            oneAssembly.AssetAccount = itemFound.AssetAccountName;
                            oneAssembly.SalesTaxCode = itemFound.SalesTaxCodeName;
                            oneAssembly.PreferredVendor = itemFound.PreferredVendorName;
                            oneAssembly.Parent = itemFound.ParentName;
                            oneAssembly.Name = itemFound.Name;
                            oneAssembly.IsActive = itemFound.IsActive;
                            oneAssembly.ReorderBuildPoint = itemFound.ReorderBuildPoint;
                            oneAssembly.ItemCost = itemFound.PurchaseCost;
                            oneAssembly.AverageCost = itemFound.AverageCost;
                            oneAssembly.OnHand = itemFound.QuantityOnHand;
                            oneAssembly.OnPurchaseOrder = itemFound.QuantityOnOrder;
                            oneAssembly.OnSalesOrder = itemFound.QuantityOnSaleOrder;
                            oneAssembly.SalesPrice = itemFound.SalesPrice;
                            oneAssembly.ManPartNumber = itemFound.ManufacturersPartNumber;
                            // Carries quantities over from ListOfRequirements, which is how a
                            // reload keeps the last build's or the caller's quantities.
                            oneAssembly.QtyRequired = ListOfRequirements.FindRequirement(itemFound.FullName);
                            // QtyCanBuild is set only when Can Build is not skipped and BuildLimit
                            // returns true for the build date. Otherwise it keeps the new row's
                            // default, and the out message is not used.
                            if (skipCanBuild == false
                                && Assembly.BuildLimit(drow.FullName
                                                        , companyParm.CurrentSession
                                                        , this.dateBuildDate.DateTime
                                                        , out dValue
                                                        , out message)
                                                         == true)
                            {
                                oneAssembly.QtyCanBuild = dValue;
                            }
                            // toBuild is keyed by assembly name, so this is the total quantity of
                            // this assembly being built in the listed transactions.
                            if (toBuild.TryGetValue(drow.FullName, out dValue))
                            {
                                oneAssembly.QtyToBuild = dValue;
                            }
                            // pendBuild is keyed by component name, so an assembly gets a value
                            // here only when it appears as a component in another listed build.
                            if (pendBuild.TryGetValue(drow.FullName, out dValue))
                            {
                                oneAssembly.OnPendingBuild = dValue;
                            }
                            // This load-time formula leaves out QtyRequired, which
                            // gridView1_CellValueChanged adds after an edit. Example: on hand 10,
                            // on SO 4, pending 2, on PO 5, to build 3 gives 12 here; setting
                            // Required to 6 then gives 18.
                            oneAssembly.NetAvailable = oneAssembly.OnHand
                                                    - oneAssembly.OnSalesOrder
                                                    - oneAssembly.OnPendingBuild
                                                    + oneAssembly.OnPurchaseOrder
                                                    + oneAssembly.QtyToBuild;
                            // Shortage counts only on-hand stock and is floored at zero. Required
                            // 15 with on hand 10 gives 5; required 6 gives -4, which becomes 0.
                            oneAssembly.QtyShort = oneAssembly.QtyRequired - oneAssembly.OnHand;
                            if (oneAssembly.QtyShort < 0)
                            {
                                oneAssembly.QtyShort = 0;
                            }

                            dsMultAssyList.AssyData.AddAssyDataRow(oneAssembly);
                        }
                    }
                    catch (Exception e)
                    {
                        DALROTIXInfo.CurrentLogger.logError(e.Message);
                    }
                }

                assyDataBindingSource.DataSource = dsMultAssyList.AssyData;

            }
            finally
            {
                // Runs even when an error escapes the outer try, which has no catch. Such an error
                // propagates to Initialsetup or to the dataset event that triggered the reload.
                StatusMainClose();
            }
        }

        /// <summary>
        /// Recomputes the derived columns of the edited row. Only the Required column is editable,
        /// because every other column has AllowEdit false.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView myView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            dtaMultIssueList.AssyDataRow workingRow =
                (dtaMultIssueList.AssyDataRow)myView.GetDataRow(e.RowHandle);
            // GetDataRow returns null for handles that are not data rows, and there is nothing to
            // recompute then.
            if (workingRow == null)
            {
                return;
            }

            // Unlike the load-time formula in ReloadAssy, this one adds QtyRequired, matching the
            // Net Avail column tooltip.
            workingRow.NetAvailable = workingRow.OnHand
                                    - workingRow.OnSalesOrder
                                    - workingRow.OnPendingBuild
                                    + workingRow.OnPurchaseOrder
                                    + workingRow.QtyToBuild
                                    + workingRow.QtyRequired;
            workingRow.QtyShort = workingRow.QtyRequired - workingRow.OnHand;
            if (workingRow.QtyShort < 0)
            {
                workingRow.QtyShort = 0;
            }
        }

        /// <summary>
        /// Builds every grid row whose chosen quantity is positive. Each row is exploded and built
        /// in turn, while shared datasets collect rows for the reports printed afterwards.
        /// </summary>
        private void btnBuild_Click(object sender, EventArgs e)
        {
            // Counts only builds that return false. Items that cannot be found are posted as
            // errors but not counted here.
            short buildErrorCt = 0;
            bool startup = true;
            // Each MELMELIABuild.Build call receives this dataset. The build report prints it
            // after the loop.
            dtaBuild dsBuild = new dtaBuild();
            StatusWait("Processing");
            results = new DALROTIXResult("Multiple Issue Results", "MultIssue2", companyParm.ApplicationParm);
            // The radio items carry the values false and true, so this cast yields true for Full
            // Level.
            bool inFullLevel = (bool)(radExplosion.EditValue);
            string yieldNote = "";
            // The yield settings are static on Assembly, so they apply to all later explosions
            // until another handler resets them. YieldRounding is assigned only when yield is on.
            if (chkYield.Checked == true)
            {
                Assembly.YieldParm = companyParm.YieldCustomField;
                Assembly.YieldIncludeMaster = chkYieldMaster.Checked;
                Assembly.YieldRounding =
                     DALROTIXConvert.Int(companyParm.YieldRounding.ParmValue);
                if (chkYieldMaster.Checked == true)
                {
                    yieldNote = "Yield Calculated, including top level assembly";
                }
                else
                {
                    yieldNote = "Yield Calculated";
                }
            }
            else
            {
                Assembly.YieldParm = null;
                Assembly.YieldIncludeMaster = false;
            }

            DevExpress.XtraGrid.Views.Grid.GridView myView =
                (DevExpress.XtraGrid.Views.Grid.GridView)dgAssemblyList.MainView;
            DALROTIXAssy itemAssy = new DALROTIXAssy();
            DALROTIXAssy pendItems = new DALROTIXAssy();
            ProgBarStart(myView.RowCount);
            // Replaced before the loop, so afterwards it holds exactly the rows attempted in this
            // run. The next ReloadAssy uses these to fill the Required column.
            ListOfRequirements = new RequiredList();
            // Walks the rows of the grid view, not the underlying table.
            for (int i = 0; i < myView.RowCount; i++)
            {
                ProgBarStep();
                dtaMultIssueList.AssyDataRow workingRow =
                    (dtaMultIssueList.AssyDataRow)myView.GetDataRow(i);
                double quantity;
                // Use Shortage switches the source to QtyShort, which is required minus on hand,
                // floored at zero.
                if (chkUseShort.Checked == true)
                {
                    quantity = workingRow.QtyShort;
                }
                else
                {
                    quantity = workingRow.QtyRequired;
                }

                // Rows with zero or negative quantity are skipped without posting any result.
                if (quantity > 0)
                {
                    string itemName = workingRow.FullName;
                    Assembly itemFound;
                    if (companyItemData.Find(itemName, out itemFound) == true)
                    {
                        // Recorded before exploding and building, so a row whose build fails is
                        // still listed.
                        ListOfRequirements.AddRequirement(itemName, quantity);
                        // All explosions in this loop share itemAssy, and all builds share
                        // dsBuild and pendItems. Together these collect the rows the full
                        // BOM, build and single BOM reports print after the loop.
                        MELMELIAExplosion oneExplosion = new MELMELIAExplosion(companyParm, itemFound, itemAssy);
                        oneExplosion.UseSubAssembly = chkUseSubs.Checked;
                        // startup is passed by reference and shared across every row in the
                        // loop, so its state carries from one assembly to the next.
                        oneExplosion.Explode(true, quantity, inFullLevel, ref startup);
                        // In debug mode, the static explosion results are shown after each
                        // assembly.
                        if (DALROTIXInfo.DebugMode == true)
                        {
                            Assembly.ExplodeResults.Show();
                        }
                        // Each build posts into the same results object, so one results window
                        // covers the whole run.
                        MELMELIABuild oneBuild = new MELMELIABuild(companyParm, oneExplosion, results);
                        oneBuild.UseYieldCalculation = chkYield.Checked;
                        oneBuild.Memo = memoReportNote.Text;
                        string siteName = "";
                        string buildMessage;
                        // Falls back to an empty site name when no site is selected, including
                        // when multi-location inventory is off and the combo is hidden.
                        if (comboSite.EditValue != null)
                        {
                            siteName = comboSite.EditValue.ToString();
                        }
                        // On failure the error count goes up, and buildMessage is not used.
                        // pendItems collects the data that the single-level BOM report prints.
                        if (oneBuild.Build(this, inFullLevel, quantity, dateBuildDate.DateTime, siteName, " ", chkAllowPending.Checked, dsBuild, pendItems, out buildMessage) == false)
                        {
                            buildErrorCt++;
                        }
                    }
                    else
                    {
                        results.Post(ENLogRequest.enNoLog,
                            itemName,
                            enResultStatus.enError,
                            "This item was not found");
                    }
                }
            }
            ProgBarEnd();
            StatusMessage("Completed processing");
            if (buildErrorCt > 0)
            {
                DALROTIXError.Warning(string.Format("Some builds were not completed: {0}", buildErrorCt));
            }
            // Results are shown before any report dialog opens.
            results.Show();
            // Each report takes its default layout name from companyParm and writes the user's
            // choice back afterwards. The Save call at the end persists it.
            if (chkBuild.Checked == true)
            {
                rptShopOrder2 rBuild = new rptShopOrder2();
                DALROTIXReportExpress reportReferenceB = new
                    global::DALROTIX.DALROTIXReportExpress(
                      MELMELIAParmCommon.PrefixShopOrder
                    , MELMELIAParmCommon.RepNameShopOrder
                    , companyParm
                    , rBuild
                    );
                using (DALROTIXReportEdit dalrotixReport = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixShopOrder
                    , enReportPrint.enPrint
                    , dsBuild
                    , companyParm
                    , reportReferenceB))
                {
                    dalrotixReport.DefaultReport = companyParm.DefaultBuildReport.ParmValue;
                    dalrotixReport.Title = "Build Report";
                    dalrotixReport.ShowDialog();
                    companyParm.DefaultBuildReport.Value = dalrotixReport.DefaultReport;
                }
            }

            // The full BOM prints the shared explosion dataset itemAssy, with the report note and
            // yield note as parameters.
            if (chkBOMFull.Checked == true)
            {
                rptMultiLevelBOM rBOM = new rptMultiLevelBOM();
                DALROTIXReportExpress reportReferenceA = new
                    global::DALROTIX.DALROTIXReportExpress(
                      MELMELIAParmCommon.PrefixBOM
                    , MELMELIAParmCommon.RepNameBOM
                    , companyParm
                    , rBOM
                    );
                Dictionary<string, string> notDict = new Dictionary<string, string>();
                notDict.Add(MELMELIAParmCommon.ParameterReportNote, memoReportNote.Text);
                notDict.Add(MELMELIAParmCommon.ParameterYield, yieldNote);
                using (DALROTIXReportEdit dalrotixReport = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixBOM
                    , enReportPrint.enPrint
                    , itemAssy
                    , companyParm
                    , reportReferenceA))
                {
                    dalrotixReport.DefaultReport = companyParm.DefaultBOMFullReport.ParmValue;
                    dalrotixReport.SetParameters(notDict);
                    dalrotixReport.Title = "Full Level BOM";
                    dalrotixReport.ShowDialog();
                    companyParm.DefaultBOMFullReport.Value = dalrotixReport.DefaultReport;
                }
            }
            // The single-level BOM uses the same report class as the full BOM, but prints
            // pendItems, which the builds filled.
            if (chkBOMSingle.Checked == true)
            {
                rptMultiLevelBOM rBOM = new rptMultiLevelBOM();
                DALROTIXReportExpress reportReferenceA = new
                    global::DALROTIX.DALROTIXReportExpress(
                      MELMELIAParmCommon.PrefixBOM
                    , MELMELIAParmCommon.RepNameBOM
                    , companyParm
                    , rBOM
                    );
                Dictionary<string, string> notDict = new Dictionary<string, string>();
                notDict.Add(MELMELIAParmCommon.ParameterReportNote, memoReportNote.Text);
                notDict.Add(MELMELIAParmCommon.ParameterYield, yieldNote);
                using (DALROTIXReportEdit dalrotixReport = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixBOM
                    , enReportPrint.enPrint
                    , pendItems
                    , companyParm
                    , reportReferenceA))
                {
                    dalrotixReport.DefaultReport = companyParm.DefaultBOMSingleReport.ParmValue;
                    dalrotixReport.SetParameters(notDict);
                    dalrotixReport.Title = "Single Level BOM";
                    dalrotixReport.ShowDialog();
                    companyParm.DefaultBOMSingleReport.Value = dalrotixReport.DefaultReport;
                }
            }

            // Saving the print checkboxes lets Load restore them the next time the form opens.
            companyParm.ChkBuild.Enabled = chkBuild.Checked;
            companyParm.ChkBOMSingle.Enabled = chkBOMSingle.Checked;
            companyParm.ChkBOMFull.Enabled = chkBOMFull.Checked;
            companyParm.Save();
            // Revalues the item dataset after builds have been posted.
            companyItemData.RefreshValuation();
        }

        /// <summary>
        /// Explodes every row with a positive quantity into one aggregating explosion and opens a
        /// display of its master and aggregate data. No builds are posted, and ListOfRequirements
        /// is left unchanged.
        /// </summary>
        private void btnRequirements_Click(object sender, EventArgs e)
        {
            bool startup = true;
            bool inFullLevel = (bool)(radExplosion.EditValue);
            // Makes mProcess pass true to Explode only for the first assembly it finds.
            reset = true;
            StatusWait("Processing");
            results = new DALROTIXResult("Multiple Issue Results", "MultIssue2", companyParm.ApplicationParm);
            string yieldNote = "";
            if (chkYield.Checked == true)
            {
                Assembly.YieldParm = companyParm.YieldCustomField;
                Assembly.YieldIncludeMaster = chkYieldMaster.Checked;
                Assembly.YieldRounding =
                     DALROTIXConvert.Int(companyParm.YieldRounding.ParmValue);
                if (chkYieldMaster.Checked == true)
                {
                    yieldNote = "Yield Calculated, including top level assembly";
                }
                else
                {
                    yieldNote = "Yield Calculated";
                }
            }
            else
            {
                Assembly.YieldParm = null;
                Assembly.YieldIncludeMaster = false;
            }

            // Every row's explosion is created from firstExplosion and writes into firstAssembly.
            // That is how quantities from all rows end up in firstExplosion's MasterData and
            // AggregateData.
            DALROTIXAssy firstAssembly = new DALROTIXAssy();
            MELMELIAExplosion firstExplosion = new MELMELIAExplosion(companyParm, firstAssembly);

            firstExplosion.UseSubAssembly = chkUseSubs.Checked;
            DevExpress.XtraGrid.Views.Grid.GridView myView =
                (DevExpress.XtraGrid.Views.Grid.GridView)dgAssemblyList.MainView;
            ProgBarStart(myView.RowCount);
            for (int i = 0; i < myView.RowCount; i++)
            {
                mProcess(firstExplosion
                        , myView.GetDataRow(i)
                        , inFullLevel
                        , firstAssembly
                        , ref startup);
            }
            ProgBarEnd();
            StatusMessage("Completed processing");
            // The display receives the shared results and the help namespace along with the
            // accumulated data.
            MELMELIAMultReqDisplay d_results = new MELMELIAMultReqDisplay(firstExplosion.MasterData, firstExplosion.AggregateData, results, companyParm, inFullLevel, helpBaseForm.HelpNamespace);
            d_results.YieldNote = yieldNote;
            d_results.ReportNote = memoReportNote.Text;
            d_results.Show();
        }

        /// <summary>
        /// Explodes one grid row into the shared explosion. The quantity is the Required or
        /// Shortage value, plus To Build when Include Pending is checked.
        /// </summary>
        private void mProcess(MELMELIAExplosion firstExplosion
            , DataRow inworkingRow
            , bool fullLevel
            , DALROTIXAssy dsAssy
            , ref bool startup)
        {
            // Called before any early return, so the progress bar advances for skipped rows as
            // well.
            ProgBarStep();

            dtaMultIssueList.AssyDataRow workingRow = (dtaMultIssueList.AssyDataRow)inworkingRow;
            double quantity;
            if (chkUseShort.Checked == true)
            {
                quantity = workingRow.QtyShort;
            }
            else
            {
                quantity = workingRow.QtyRequired;
            }
            // Example: Required 4 and To Build 3 give 7. With Use Shortage and a shortage of 2,
            // the result is 5.
            if (chkIncludePending.Checked == true
                && workingRow.QtyToBuild > 0
              )
            {
                quantity = quantity + workingRow.QtyToBuild;
            }
            // Zero or negative totals are skipped without posting a result.
            if (quantity <= 0)
            {
                return;
            }
            Assembly itemFull = new Assembly(companyParm.CurrentSession);
            itemFull.UseSubAssembly = chkUseSubs.Checked;

            string itemName = workingRow.FullName;

            // Find supplies the Assembly object that is actually exploded.
            if (companyItemData.Find(itemName, out itemFull))
            {
                MELMELIAExplosion oneExplosion = new MELMELIAExplosion(itemFull, firstExplosion, dsAssy);
                oneExplosion.UseSubAssembly = chkUseSubs.Checked;
                // Example: rows A (qty 0), B (qty 2) and C (qty 1). A returns early, B explodes
                // with reset true, and C explodes with false.
                oneExplosion.Explode(reset, quantity, fullLevel, ref startup);
                if (DALROTIXInfo.DebugMode == true)
                {
                    Assembly.ExplodeResults.Show();
                }
                reset = false;
                // Successes are posted with enLog and not-found items with enNoLog.
                results.Post(ENLogRequest.enLog, itemName,
                    enResultStatus.enSuccess, "This item was processed");
            }
            else
            {
                results.Post(ENLogRequest.enNoLog,
                    itemName,
                    enResultStatus.enError,
                    "This item was not found");
            }
        }

        /// <summary>
        /// Zeroes Required on every row of the view and empties ListOfRequirements, so a later
        /// reload does not bring the old quantities back.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            StatusWait("Clearing");
            DevExpress.XtraGrid.Views.Grid.GridView myView =
                (DevExpress.XtraGrid.Views.Grid.GridView)dgAssemblyList.MainView;
            ProgBarStart(myView.RowCount);
            for (int i = 0; i < myView.RowCount; i++)
            {
                dtaMultIssueList.AssyDataRow workingRow =
                    (dtaMultIssueList.AssyDataRow)myView.GetDataRow(i);
                workingRow.QtyRequired = 0;
                ProgBarStep();
            }
            ProgBarEnd();
            ListOfRequirements.Clear();
            StatusClose();
        }

        private void MELMELIAMultIssue2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops dataset events from calling ItemRefreshing once the form is closing.
            companyItemData.UnsubscribeEvent(new DALROTIXDatasetEventHandler(ItemRefreshing));
        }

        private void btnPrintAll_Click(object sender, EventArgs e)
        {
            PrintBOM(true);
        }

        private void btnPrintSelected_Click(object sender, EventArgs e)
        {
            PrintBOM(false);
        }

        /// <summary>
        /// Explodes all or only the selected assemblies at quantity 1 into one dataset and opens a
        /// single BOM report for it. Print-tab options are used throughout, not the build-tab ones.
        /// </summary>
        private void PrintBOM(bool all)
        {
            DALROTIXAssy ds = new DALROTIXAssy();
            bool startup = true;
            Assembly assyFound;
            Explosion assembly;
            // Keyed by view row handle, so assemblies are exploded in handle order, and the
            // ContainsKey checks drop duplicates.
            SortedList<int, string> bomsToShow = new SortedList<int, string>();
            // Uses the print tab's explosion choice, which is independent of the build tab.
            bool full = (bool)(rgPrintExplosion.EditValue);
            string yieldNote = "";

            // Writes the same static yield settings as the build path, but from the print-tab
            // checkboxes.
            if (chkYieldPrint.Checked == true)
            {
                Assembly.YieldParm = companyParm.YieldCustomField;
                Assembly.YieldIncludeMaster = chkYieldPrintMaster.Checked;
                Assembly.YieldRounding =
                     DALROTIXConvert.Int(companyParm.YieldRounding.ParmValue);
                if (chkYieldPrintMaster.Checked == true)
                {
                    yieldNote = "Yield Calculated, including top level assembly";
                }
                else
                {
                    yieldNote = "Yield Calculated";
                }
            }
            else
            {
                Assembly.YieldParm = null;
                Assembly.YieldIncludeMaster = false;
            }

            DevExpress.XtraGrid.Views.Grid.GridView myView =
                (DevExpress.XtraGrid.Views.Grid.GridView)dgAssemblyList.MainView;

            try
            {
                StatusWait("Building BOM report...");
                if (all == true)
                {
                    for (int i = 0; i < myView.RowCount; i++)
                    {
                        try
                        {
                            dtaMultIssueList.AssyDataRow workingRow =
                                (dtaMultIssueList.AssyDataRow)myView.GetDataRow(i);
                            if (bomsToShow.ContainsKey(i) == false)
                            {
                                bomsToShow.Add(i, workingRow.FullName);
                            }
                        }
                        catch (Exception e)
                        {
                            // A row that cannot be read is logged and left out; the report still
                            // runs for the rest.
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }
                else
                {
                    ProgBarStart(myView.GetSelectedRows().Length);
                    foreach (int selection in myView.GetSelectedRows())
                    {
                        try
                        {
                            dtaMultIssueList.AssyDataRow workingRow =
                                (dtaMultIssueList.AssyDataRow)myView.GetDataRow(selection);
                            if (bomsToShow.ContainsKey(selection) == false)
                            {
                                bomsToShow.Add(selection, workingRow.FullName);
                            }
                        }
                        catch (Exception e)
                        {
                            DALROTIXInfo.CurrentLogger.logError(e.Message);
                        }
                    }
                }

                // firstAssembly is true only for the first assembly processed, so every later assembly
                // adds into the same ds. Each assembly is exploded for a quantity of 1.
                bool firstAssembly = true;
                // With nothing collected, no report opens and only the status is closed.
                if (bomsToShow.Count > 0)
                {
                    foreach (var curAssy in bomsToShow)
                    {
                        try
                        {
                            if (companyItemData.Find(curAssy.Value, out assyFound))
                            {
                                // Each assembly gets its own Explosion object, but all of them
                                // write into ds.
                                assembly = new Explosion(assyFound, ds);
                                assembly.Explode(firstAssembly, 1, full, ref startup);
                            }
                            // firstAssembly is cleared even when the item is not found. The next
                            // assembly then appends to ds instead of starting it.
                            firstAssembly = false;
                        }
                        catch (Exception e)
                        {
                            // A failure on one assembly is shown in a dialog, and the loop goes on
                            // with the next.
                            using (DALROTIXError upErr = new DALROTIXError(e))
                            {
                                upErr.ShowDialog();
                            }
                        }
                    }
                    using (rptMultiLevelBOM parmReport = new rptMultiLevelBOM())
                    {
                        DALROTIXReportExpress reportA = new
                            global::DALROTIX.DALROTIXReportExpress(
                              MELMELIAParmCommon.PrefixBOM
                            , MELMELIAParmCommon.RepNameBOM
                            , companyParm
                            , parmReport
                            );
                        Dictionary<string, string> notDict = new Dictionary<string,string>();
                        notDict.Add(MELMELIAParmCommon.ParameterReportNote, memoPrintReportNote.Text);
                        notDict.Add(MELMELIAParmCommon.ParameterYield, yieldNote);
                        using (DALROTIXReportEdit dalrotixReport = new DALROTIXReportEdit(
                               MELMELIAParmCommon.PrefixBOM
                              , enReportPrint.enPrint
                              , ds
                              , companyParm
                              , reportA
                                ))
                        {
                            dalrotixReport.SetParameters(notDict);
                            dalrotixReport.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors outside the per-assembly loop, such as in building the report, are shown
                // in a dialog; the finally block still closes the status.
                using (DALROTIXError upErr = new DALROTIXError(e))
                {
                    upErr.ShowDialog();
                }
            }
            finally
            {
                StatusClose();
            }

        }

        /// <summary>
        /// Opens a separate display window for each selected row, at the print tab's explosion
        /// level and with its yield and note settings.
        /// </summary>
        private void btnDisplaySelected_Click(object sender, EventArgs e)
        {
            bool full = (bool)(rgPrintExplosion.EditValue);
            Assembly assyFound;
            string yieldNote = "";

            if (chkYieldPrint.Checked == true)
            {
                Assembly.YieldParm = companyParm.YieldCustomField;
                Assembly.YieldIncludeMaster = chkYieldPrintMaster.Checked;
                Assembly.YieldRounding =
                     DALROTIXConvert.Int(companyParm.YieldRounding.ParmValue);
                if (chkYieldPrintMaster.Checked == true)
                {
                    yieldNote = "Yield Calculated, including top level assembly";
                }
                else
                {
                    yieldNote = "Yield Calculated";
                }
            }
            else
            {
                Assembly.YieldParm = null;
                Assembly.YieldIncludeMaster = false;
            }

            DevExpress.XtraGrid.Views.Grid.GridView myView =
                (DevExpress.XtraGrid.Views.Grid.GridView)dgAssemblyList.MainView;
            foreach (int selection in myView.GetSelectedRows())
            {
                try
                {
                    dtaMultIssueList.AssyDataRow workingRow =
                        (dtaMultIssueList.AssyDataRow)myView.GetDataRow(selection);

                    if (companyItemData.Find(workingRow.FullName, out assyFound))
                    {
                        MELMELIADisplay display = new MELMELIADisplay(assyFound, full, companyParm);
                        display.YieldNote = yieldNote;
                        display.ReportNote = memoPrintReportNote.Text;
                        display.Show();
                    }
                    else
                    {
                        // Each selected assembly that cannot be found produces its own warning.
                        // Other exceptions are only logged.
                        DALROTIXError.Warning(string.Format("This assembly record cannot be located:{0}",
                            workingRow.FullName));
                    }
                }
                catch (Exception e1)
                {
                    DALROTIXInfo.CurrentLogger.logError(e1.Message);
                }
            }

        }

        /// <summary>
        /// Revalues the item dataset at the newly chosen build date. Attached in Load, so the date
        /// set during setup does not reach here.
        /// </summary>
        private void dateBuildDate_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                companyItemData.RefreshValuation(this.dateBuildDate.DateTime);
            }
            catch (Exception e1)
            {
                DALROTIXInfo.CurrentLogger.logError(e1.Message);
                //guess the user was lazy, and didn't change anything (no value to use)
                companyItemData.RefreshValuation(DateTime.Now);
            }
        }

        /// <summary>
        /// The master option is shown only while yield printing is visible and checked. Hiding it
        /// keeps its Checked state, but PrintBOM reads it only while chkYieldPrint is checked.
        /// </summary>
        private void chkYieldPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (chkYieldPrint.Visible == true
                && chkYieldPrint.Checked == true
                )
            {
              chkYieldPrintMaster.Visible = true;
            }
            else
            {
              chkYieldPrintMaster.Visible = false;
            }
        }

        /// <summary>
        /// Same rule for the build tab: chkYieldMaster is read only while chkYield is checked, so
        /// hiding it is enough.
        /// </summary>
        private void chkYield_CheckedChanged(object sender, EventArgs e)
        {
            if (chkYield.Visible == true
                && chkYield.Checked == true
                )
            {
              chkYieldMaster.Visible = true;
            }
            else
            {
              chkYieldMaster.Visible = false;
            }
        }

        /// <summary>
        /// Test-tab handler; the Test page has PageVisible false. It looks up a build transaction
        /// by the typed document number through the active session, not companyParm.CurrentSession.
        /// </summary>
        private void btnFindBuild_Click(object sender, EventArgs e)
        {
            BuildAssembly assyFind = new BuildAssembly(global::DALROTIX.Quick.Session.ActiveSession);
            assyFind.Find(new Filter(enFilterType.enDocNumber, txtBuildNumber.Text));
        }

        /// <summary>
        /// Test-tab handler: when the typed assembly is found, it builds a quantity of 1 dated
        /// today at the site typed in txtBuildOneSite. The out values are not used.
        /// </summary>
        private void btnBuildOne_Click(object sender, EventArgs e)
        {
            Assembly findAssy = new Assembly(global::DALROTIX.Quick.Session.ActiveSession);
            if (findAssy.Find(txtBuildOne.Text) == true)
            {
                string outErr;
                string outNum;
                BuildAssembly test = new BuildAssembly(global::DALROTIX.Quick.Session.ActiveSession);
                test.Build(findAssy, 1,
                    DateTime.Today, true, txtBuildOneSite.Text, "",
                    out outErr, out outNum);
            }
        }
    }
}
