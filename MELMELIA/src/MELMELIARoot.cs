/*
 * The main application window: it sets up the license and the company, then sends each menu click
 * to a form or to a report editor built on the shared company parameters. The override
 * setupCompany fills the two shared fields: companyParm, which every handler reads, and
 * companyItemData, the item dataset passed to the order and multi-build forms. In trial mode, or
 * when setup throws a permission error, companyItemData stays null. The dataset's refresh event
 * feeds its date filter into the inventory date box on the status bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeployLX.Licensing.v5;
using DevExpress.XtraBars;
using DALROTIX.Quick;
using DevExpress.XtraReports.UI;

namespace DALROTIX {
	public partial class MELMELIARoot : CCRQAppBase {
		public MELMELIARoot(string[] args) : base(args) {
			InitializeComponent();
            // Loads through a new ResourceManager the same "$this.Icon" entry that
            // InitializeComponent assigns to this form, so DALROTIXFormControl gets the identical
            // icon.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MELMELIARoot));
            Icon icon = (Icon)resources.GetObject("$this.Icon");
            DALROTIXFormControl.SetIcon(icon);
		}
        /// <summary>
        /// Enables or disables the feature menus as a group. mnuForms is not in this list, so the
        /// Forms submenu keeps its state. mnuRefresh holds btnRefreshItemList in the designer, so
        /// the item-list refresh goes with the group.
        /// </summary>
        protected override void setupOpt1(bool value) {
            this.mnuBOM.Enabled = value;
            this.mnuOrder.Enabled = value;
            this.mnuPreference.Enabled = value;
            this.mnuMultBuild.Enabled = value;

            this.mnuCost.Enabled = value;
            this.mnuReport.Enabled = value;

            this.mnuRefresh.Enabled = value;
        }
  
		/// <summary>
		/// Loads the license and company and builds the shared item dataset. A missing license or a
		/// failed check is logged as trial mode and makes the company parameters without the check
		/// (makeCompanyAnyway); the feature menus are left as they were.
		/// The wait form and the status message are closed in the finally block on every path.
		/// </summary>
		protected override void setupCompany(){
			try {
                // Status and wait form are shown before any license work so that the finally block
                // has something to close even if the first call throws.
                StatusMainWait("Setting things up...");
                splashScreenManager1.ShowWaitForm();
				LicenseHelper license = new LicenseHelper();
				license.Required();
				// Only this branch records the license owner, saves new-company defaults, enables
				// the menus and builds the item dataset.
				if (license.Check(false)) {
					DALROTIXInfo.CurrentInfo.LicenseSetup(license.Username, license.Organization, license.Serialnumber);

                        // check if is new
                        companyParm = new DALROTIX.Quick.MELMELIAParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, parmApplication, helpBaseForm.HelpNamespace);
                        // Defaults are saved before installationWizardFinal runs, so the wizard
                        // sees a stored company.
                        if (companyParm.IsNew) {
                            // Save New Company Defaults
                            companyParm.Save();
                            // Perform One Time Installation Wizard
                            installationWizardFinal();
                        }
                        // Order matters: the menus are enabled, MenuActivate loads the custom
                        // field definitions from companyParm, and only then is the database set up
                        // with the same companyParm.
                        setupOpt1(true);
                        MenuActivate();
                        XPOBOM.dbSetup(companyParm);

                        // The unit of measure list is fetched before any item objects are created.
                        DALROTIX.Quick.UnitOfMeasure.GetUOMList();
                        // The dataset is built only once. If setupCompany runs again, the existing
                        // dataset and its event subscription are kept.
                        if (companyItemData == null) {
                            // All five item kinds share companyParm.CurrentSession, so they read
                            // through one session.
                            companyItemData = new DALROTIXDatasetItem(this,
                                new DALROTIX.Quick.Item[]{
                        new DALROTIX.Quick.Inventory(companyParm.CurrentSession),
                        new DALROTIX.Quick.NonInventory(companyParm.CurrentSession),
                        new DALROTIX.Quick.Service(companyParm.CurrentSession),
                        new DALROTIX.Quick.OtherCharge(companyParm.CurrentSession),
                        new DALROTIX.Quick.Assembly(companyParm.CurrentSession)
                                });
                            companyItemData.AddFilter(new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()));
                            // Subscribing here lets every dataset refresh update the status bar
                            // date through ItemRefreshing.
                            companyItemData.SubscribeEvent(ItemRefreshing);
                            // DateTime.Now includes the time of day, not just the date.
                            companyItemData.InventoryValuationEnable(DateTime.Now);
                        }
                } else {
                    DALROTIXInfo.CurrentLogger.logAlways("Trial mode");
                    // The Forms menu is not licensed and hands companyParm to the report editor.
                    makeCompanyAnyway();
                }
			} catch (NoLicenseException) {
                // A missing license takes the same trial path as a failed check.
                DALROTIXInfo.CurrentLogger.logAlways("Trial mode");
                makeCompanyAnyway();
			} catch (DALROTIXPermissionException e) {
				// No makeCompanyAnyway call here, so companyParm keeps its previous value, which
				// is null on the first run.
				displayPermissionError(e);
			} finally {
                StatusMainClose();
                splashScreenManager1.CloseWaitForm();
			}
		}

		/// <summary>
		/// Same constructor as the licensed path, but with no Save, no menu enabling and no item
		/// dataset.
		/// </summary>
		protected override void makeCompanyAnyway() {
            companyParm = new DALROTIX.Quick.MELMELIAParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, parmApplication, helpBaseForm.HelpNamespace);
		}

		protected override void installationWizardFinal() {
           
		}

		/// <summary>
		/// openCompany runs first. The parmlet window and the info text are registered after it.
		/// </summary>
		private void MELMELIA_Load(object sender, EventArgs e) {
			openCompany();
            ParmletWindow winCCRQPreferences = new ParmletWindow("MELMELIA", parmApplication, this);
            SetParmlet(new ParmletWindow[] { winCCRQPreferences });

            InfoMessage = new string[] { 
						"MELMELIA provides a variety of features that will assist you",
						" with processing Bills of Material (BOM's) in QuickBooks. ",
						" Select the option that you want from the menu at the top."
            };

            // Installation is switched off on every load, whatever the license state.
            mnuInstall.Enabled = false;
		}
        /// <summary>
        /// Menu Handler to open Preference Form
        /// </summary>
        private void mnuPreference_ItemClick(object sender, ItemClickEventArgs e) {
            using (MELMELIAPreferences win = new MELMELIAPreferences(companyParm, helpBaseForm.HelpNamespace)) {
                win.ShowDialog();
            }
            // Runs after the modal dialog closes, so the custom field definitions are reloaded
            // from companyParm as the preferences left it.
            MenuActivate();
        }
        /// <summary>
        /// Menu Handle for Multi-Build Form
        /// </summary>
        private void mnuBOM_ItemClick(object sender, ItemClickEventArgs e) {
            // Modeless form. It receives companyItemData, which is null when the licensed setup
            // path did not run.
            MELMELIAMultIssue2 win = new MELMELIAMultIssue2(companyParm,companyItemData);
            win.Show();
        }
        /// <summary>
        /// Menu Handle For Order Assembly Form
        /// </summary>
        private void mnuOrder_ItemClick(object sender, ItemClickEventArgs e) {
            MELMELIAOrder win = new MELMELIAOrder(companyParm, companyItemData, helpBaseForm.HelpNamespace);
            win.Show();
        }
        /// <summary>
        /// Menu Handler for BOM Report
        /// </summary>
        private void mnuFormBOM_ItemClick(object sender, ItemClickEventArgs e) {
            // Report menus share one pattern: a layout is wrapped with its settings prefix and
            // report name, and a modal DALROTIXReportEdit opens it against a fresh data source
            // object.
            rptMultiLevelBOM report = new rptMultiLevelBOM();
            DALROTIXReportExpress crepBOM = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixBOM, MELMELIAParmCommon.RepNameBOM, companyParm, report);
            using (DALROTIXReportEdit crep = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixBOM, enReportPrint.Quick, new DALROTIXAssy(), companyParm, crepBOM)) {
                crep.ShowDialog();
            }
        }
        /// <summary>
        /// Menu Handler for Requirements report
        /// </summary>
        private void mnuFormRequirements_ItemClick(object sender, ItemClickEventArgs e) {
            using (rptRequirements report = new rptRequirements()) {
                DALROTIXReportExpress crepRequirement = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixRequirements, MELMELIAParmCommon.RepNameRequirements, companyParm, report);
                using (DALROTIXReportEdit crep = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixRequirements, enReportPrint.Quick, new Requirement(), companyParm, crepRequirement)) {
                    crep.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Menu handler for Order Requirements Report
        /// </summary>
        private void mnuFormOrder_ItemClick(object sender, ItemClickEventArgs e) {
            // Three layouts share PrefixOrder and differ only by report name. All three go to a
            // single editor over one Requirement source.
            rptRequirements reportMain = new rptRequirements();
            rptRequirementBreak reportBreak = new rptRequirementBreak();
            rptOrderAssembly reportAssy = new rptOrderAssembly();
            DALROTIXReportExpress crepMain = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixOrder, MELMELIAParmCommon.RepNameOrderRequirements, companyParm, reportMain);
            DALROTIXReportExpress crepBreak = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixOrder, MELMELIAParmCommon.RepNameOrderBreak, companyParm, reportBreak);
            DALROTIXReportExpress crepAssy = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixOrder, MELMELIAParmCommon.RepNameOrderAssembly, companyParm, reportAssy);
            using (DALROTIXReportEdit crep = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixOrder, enReportPrint.Quick, new Requirement(), companyParm, crepMain, crepBreak, crepAssy)) {
                crep.ShowDialog();
            }
        }
        /// <summary>
        /// Menu handler for Aggregate Report from Order Form
        /// </summary>
        private void mnuFormAggregate_ItemClick(object sender, ItemClickEventArgs e) {
            rptOrderAggregate reportMain = new rptOrderAggregate();
            // The aggregate report uses RequirementAggregate as its data source instead of
            // Requirement.
            RequirementAggregate aggregate = new RequirementAggregate();
            DALROTIXReportExpress crepMain = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixAggregate, MELMELIAParmCommon.RepNameAggregate, companyParm, reportMain);
            using (DALROTIXReportEdit crep = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixAggregate, enReportPrint.Quick, aggregate, companyParm, crepMain)) {
                crep.ShowDialog();
            }
        }
        /// <summary>
        /// Menu handler for Cost form
        /// </summary>
        private void mnuCost_ItemClick(object sender, ItemClickEventArgs e) {
            // Modal, so the cost dialog is disposed as soon as it closes.
            using (MELMELIACostUpdate win = new MELMELIACostUpdate(companyParm)) {
                win.ShowDialog();
            }
        }
        /// <summary>
        /// Menu Handler for Where Used Form
        /// </summary>
        private void mnuWhereUsed_ItemClick(object sender, ItemClickEventArgs e) {
            // Modeless, unlike the cost dialog. The window stays open beside the main form.
            MELMELIAWhereUsed win = new MELMELIAWhereUsed(companyParm);
            win.Show();
        }
        /// <summary>
        /// Menu Handler for Where Used Report
        /// </summary>
        private void mnuFormWhereUsed_ItemClick(object sender, ItemClickEventArgs e) {
            rptWhereUsed report = new rptWhereUsed();
            dtaWhereUsed data = new dtaWhereUsed();
            DALROTIXReportExpress crepWhere = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixWhereUsed, MELMELIAParmCommon.RepNameWhereUsed, companyParm, report);
            using (DALROTIXReportEdit crep = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixWhereUsed, enReportPrint.Quick, data, companyParm, crepWhere)) {
                crep.ShowDialog();
            }
        }
        /// <summary>
        /// Menu Handler for Shop Order Report
        /// </summary>
        private void mnuFormShopOrder_ItemClick(object sender, ItemClickEventArgs e) {
            // rptShopOrder2 is the layout paired with dtaBuild data under the shop order prefix.
            rptShopOrder2 report = new rptShopOrder2();
            dtaBuild data = new dtaBuild();
            DALROTIXReportExpress crepShopOrder = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixShopOrder, MELMELIAParmCommon.RepNameShopOrder, companyParm, report);
            using (DALROTIXReportEdit crep = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixShopOrder, enReportPrint.Quick, data, companyParm, crepShopOrder)) {
                crep.ShowDialog();
            }
        }
        /// <summary>
        /// Menu Handle for refreshing the item list
        /// </summary>
        private void btnRefreshItemList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Does nothing until the licensed setup has built the dataset.
            if (companyItemData != null) {
                companyItemData.Refresh();
            }
        }
        /// <summary>
        /// To Sync Inventory Valuation date
        /// </summary>
        protected void ItemRefreshing(DALROTIXDatasetEventArgs e) {
            // The event is expected to carry a DALROTIXDatasetItem. Any other type makes items
            // null, and the next line then throws.
            DALROTIXDatasetItem items = e.Data as DALROTIXDatasetItem;
            // new DateTime(0) is DateTime.MinValue and is treated as "no date filter", so the
            // status bar keeps its last value. For example, a filter of 3/1 is shown, while an
            // unset filter leaves the box unchanged.
            if (items.DateFilter != new DateTime(0)) {
                barInventoryDate.EditValue = items.DateFilter;
            }
        }
        /// <summary>
        /// Sync Menu with Application State
        /// </summary>
        private void MenuActivate() {
            // The refresh menu is made visible on each call. Custom field definitions are loaded
            // only once companyParm exists.
            this.mnuRefresh.Visibility = BarItemVisibility.Always;
            if (companyParm != null) {
                Item.SetCustomFieldDefinitions(companyParm);
            }
        }
        private void mnuFormSalesbyItemDetail_ItemClick(object sender, ItemClickEventArgs e) {
            // The report data set and the report are disposed after the modal editor closes. The
            // non-disposed report variants elsewhere in this file are left for the garbage
            // collector.
            using (DALROTIXQuickItem reportData = new DALROTIXQuickItem()) {
                using (rptSalesByItemDetail report = new rptSalesByItemDetail()) {
                    DALROTIXReportExpress expressReport = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixSalesByItemDetail, MELMELIAParmCommon.ReportNameSalesByItemDetail, companyParm, report);
                    // The data set is passed as the editor's source, with the layout wrapped under
                    // the sales-by-item-detail prefix.
                    using (DALROTIXReportEdit win = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixSalesByItemDetail, enReportPrint.Quick, reportData, companyParm, expressReport)) {
                        win.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Modeless report window built only from companyParm.
        /// </summary>
        private void mnuSalesbyItemDetail_ItemClick(object sender, ItemClickEventArgs e) {
            InventoryReportSalesByItemDetail win = new InventoryReportSalesByItemDetail(companyParm);
            win.Show();
        }
        private void mnuFormItemList_ItemClick(object sender, ItemClickEventArgs e) {
            using (dtaItemReport reportData = new dtaItemReport()) {
                using (rptItemList report = new rptItemList()) {
                    // Same disposal pattern as the sales report: data, layout and editor are all
                    // released when the modal editor closes.
                    DALROTIXReportExpress expressReport = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixItemList, MELMELIAParmCommon.ReportNameItemList, companyParm, report);
                    using (DALROTIXReportEdit win = new DALROTIXReportEdit(MELMELIAParmCommon.PrefixItemList, enReportPrint.Quick, reportData, companyParm, expressReport)) {
                        win.ShowDialog();
                    }
                }
            }
        }
        private void mnuItemList_ItemClick(object sender, ItemClickEventArgs e) {
            // Modeless item list window. Each click opens a new instance.
            InventoryReportItemList win = new InventoryReportItemList(companyParm);
            win.Show();
        }
    }
}
