/*
 * Runs the main window's startup and its import menus. setupCompany checks the licence and, if it
 * is valid, loads or creates the company settings in companyParm, enables the menus and sets which
 * ones are visible. The Load handler opens the company, attaches a parmlet window and may start an
 * import named on the command line. Each import menu handler enables its feature on first use and
 * saves companyParm. It then calls a Process method that pairs an import process with an Import
 * form. companyParm is the shared state that every handler reads and most of them write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Main window. It checks the licence, loads company settings and shows only the import menus
    /// whose features are enabled.
    /// </summary>
    public class TelveNoRoot : CCRQAppBase
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarButtonItem mnuPreference;
        private DevExpress.XtraBars.Bar AppBar;
        private DevExpress.XtraBars.BarButtonItem mnuImportCheck;
        private DevExpress.XtraBars.BarButtonItem mnuImportBOM;
        private DevExpress.XtraBars.BarButtonItem mnuInvoice;
        private DevExpress.XtraBars.BarSubItem mnuSpecial;
        private DevExpress.XtraBars.BarButtonItem mnuOther;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.BarButtonItem mnuTELBEBEX;

        /// <summary>
        /// This is set only in setupCompany after a valid licence check. Otherwise it stays null,
        /// which is why the Load handler tests it before any command-line import.
        /// </summary>
        private TelveNoParm companyParm;

        public TelveNoRoot(string[] args)
            : base(args)
        {
            InitializeComponent();

            // Loads the same "$this.Icon" resource that InitializeComponent gives this form and
            // hands it to DALROTIXFormControl as well.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TelveNoRoot));
            System.Drawing.Icon icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            DALROTIXFormControl.SetIcon(icon);
        }

        #region dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region protected methods
        protected override void setupCompany()
        {
            try
            {
                splashScreenManager1.ShowWaitForm();
                StatusMainWait("Setting things up...");


                LicenseHelper lh = new LicenseHelper();
                lh.Required();
                // Without a valid licence, companyParm stays unset and the menus are never
                // activated. Only "Trial mode" is logged, which is the same outcome as a missing
                // licence exception.
                if (lh.Check(false) == true)
                {
                    DALROTIXInfo.CurrentInfo.LicenseSetup(lh.Username, lh.Organization, lh.Serialnumber);

                    // Built from the application name, the base parmApplication and the help
                    // namespace. IsNew is checked next to decide whether a first save is needed.
                    companyParm = new TelveNoParm(DALROTIXInfo.CurrentInfo.ApplicationName, this.parmApplication, helpBaseForm.HelpNamespace);
                    // New settings are saved before the final installation wizard step runs.
                    if (companyParm.IsNew == true)
                    {
                        companyParm.Save();

                        installationWizardFinal();
                    }
                    // Passing true enables Preferences, Check and BOM. MenuActivate then decides
                    // which of those menus are visible at all.
                    setupOpt1(true);

                    MenuActivate();
                }
                else
                {
                    DALROTIXInfo.CurrentLogger.logAlways("Trial mode");
                }
            }
            catch (DeployLX.Licensing.v5.NoLicenseException)
            {
                DALROTIXInfo.CurrentLogger.logAlways("Trial mode");
            }
            catch (DALROTIX.DALROTIXPermissionException pex)
            {
                // Permission errors are shown to the user instead of being logged as trial mode.
                // If one is thrown before MenuActivate, the menus keep their designer state.
                displayPermissionError(pex);

            }
            finally
            {

                // Runs on every exit path, including trial mode and permission errors, so the wait
                // form and status message are closed.
                splashScreenManager1.CloseWaitForm();
                StatusMainClose();
            }

        }

        /// <summary>
        /// This only enables or disables menus. Visibility is set separately in MenuActivate, so a
        /// menu can be enabled here and still be hidden. The Invoice and TELBEBEX menus are not
        /// touched here.
        /// </summary>
        protected override void setupOpt1(bool value)
        {
            this.mnuPreference.Enabled = value;
            // Refresh stays disabled whatever value is passed.
            this.mnuRefresh.Enabled = false;
            this.mnuImportCheck.Enabled = value;
            this.mnuImportBOM.Enabled = value;

        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Items get Ids 46 to 52, and MaxItemId is 53, one above the highest Id. mnuOther and
        /// mnuTELBEBEX are linked under the Special submenu, not to the bar directly.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelveNoRoot));
            this.mnuPreference = new DevExpress.XtraBars.BarButtonItem();
            this.AppBar = new DevExpress.XtraBars.Bar();
            this.mnuImportCheck = new DevExpress.XtraBars.BarButtonItem();
            this.mnuImportBOM = new DevExpress.XtraBars.BarButtonItem();
            this.mnuInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSpecial = new DevExpress.XtraBars.BarSubItem();
            this.mnuOther = new DevExpress.XtraBars.BarButtonItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::TelveNo.WaitForm1), true, true);
            this.mnuTELBEBEX = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.AppBar});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuPreference,
            this.mnuImportCheck,
            this.mnuImportBOM,
            this.mnuInvoice,
            this.mnuSpecial,
            this.mnuOther,
            this.mnuTELBEBEX});
            this.BaseFormBarManager.MaxItemId = 53;
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // mnuPreference
            // 
            this.mnuPreference.Caption = "&Preferences";
            this.mnuPreference.Id = 46;
            this.mnuPreference.Name = "mnuPreference";
            this.mnuPreference.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPreference_ItemClick);
            // 
            // AppBar
            // 
            this.AppBar.BarName = "Application Bar";
            this.AppBar.DockCol = 1;
            this.AppBar.DockRow = 0;
            this.AppBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.AppBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPreference),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuImportCheck),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuImportBOM),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSpecial)});
            this.AppBar.Offset = 318;
            this.AppBar.OptionsBar.AllowRename = true;
            this.AppBar.Text = "Application Bar";
            // 
            // mnuImportCheck
            // 
            this.mnuImportCheck.Caption = "&Check  ";
            this.mnuImportCheck.Id = 47;
            this.mnuImportCheck.Name = "mnuImportCheck";
            this.mnuImportCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuImportCheck_ItemClick);
            // 
            // mnuImportBOM
            // 
            this.mnuImportBOM.Caption = "&BOM  ";
            this.mnuImportBOM.Id = 48;
            this.mnuImportBOM.Name = "mnuImportBOM";
            this.mnuImportBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuImportBOM_ItemClick);
            // 
            // mnuInvoice
            // 
            this.mnuInvoice.Caption = "&Invoice  ";
            this.mnuInvoice.Id = 49;
            this.mnuInvoice.Name = "mnuInvoice";
            this.mnuInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInvoice_ItemClick);
            // 
            // mnuSpecial
            // 
            this.mnuSpecial.Caption = "Special";
            this.mnuSpecial.Id = 50;
            this.mnuSpecial.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOther),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuTELBEBEX)});
            this.mnuSpecial.Name = "mnuSpecial";
            // 
            // mnuOther
            // 
            this.mnuOther.Caption = "Convert \"Other\" fields";
            this.mnuOther.Id = 51;
            this.mnuOther.Name = "mnuOther";
            this.mnuOther.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOther_ItemClick);
            // 
            // mnuTELBEBEX
            // 
            this.mnuTELBEBEX.Caption = "TELBEBEX";
            this.mnuTELBEBEX.Id = 52;
            this.mnuTELBEBEX.Name = "mnuTELBEBEX";
            this.mnuTELBEBEX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuTELBEBEX_ItemClick);
            // 
            // TelveNoRoot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(704, 560);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TelveNoRoot";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "TelveNo";
            this.Load += new System.EventHandler(this.TelveNoRoot_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Left empty, so a new company gets nothing beyond the save that setupCompany does just
        /// before calling this.
        /// </summary>
        protected override void installationWizardFinal()
        {
        }

        private void TelveNoRoot_Load(object sender, EventArgs e)
        {
            Session.AllowPersonalDataAccess = true;
            openCompany();


            // The parmlet window is keyed by the name "TelveNoRoot" and shares parmApplication
            // with this form.
            ParmletWindow pw = new ParmletWindow("TelveNoRoot", this.parmApplication, this);

            SetParmlet(pw);

            string parm1;
            // A "-1" command-line value of CHECK, BOM or INVOICE (any case) starts that import at
            // once when company settings are loaded. Any other value is ignored. These paths skip
            // the first-use wizards and the enabling that the menu handlers do.
            parm1 = Session.CommandLineValue("-1");
            // parm1 is null when no "-1" value was given. companyParm is null without a valid
            // licence, and every Process method uses companyParm.
            if (parm1 != null && companyParm != null)
            {
                // ToUpper makes the match case-insensitive: a value of "Bom" becomes "BOM" and
                // runs ProcessImportBOM.
                if (parm1.ToUpper() == "CHECK")
                {
                    ProcessImportCheck();
                }
                else if (parm1.ToUpper() == "BOM")
                {
                    ProcessImportBOM();
                }
                else if (parm1.ToUpper() == "INVOICE")
                {
                    ProcessImportInvoice();
                }
            }
        }

        /// <summary>
        /// Call only after companyParm is set. The null check guards only the custom field setup,
        /// not the visibility lines below.
        /// </summary>
        private void MenuActivate()
        {
            if (companyParm != null)
            {
                // Custom field definitions are reloaded each time this runs, including after the
                // Preferences dialog closes.
                Customer.SetCustomFieldDefinitions(this.companyParm);
                Item.SetCustomFieldDefinitions(this.companyParm);
            }


			// Each feature flag maps to Always or Never, so a disabled feature's menu is hidden
			// completely, not just greyed out. The Special submenu and its "Other" item are never
			// hidden here.
			if (companyParm.ImportCheck.Enabled == true)
                this.mnuImportCheck.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            else
                this.mnuImportCheck.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            if (companyParm.ImportInvoice.Enabled == true)
                this.mnuInvoice.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            else
                this.mnuInvoice.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            if (companyParm.ImportBOM.Enabled == true)
                this.mnuImportBOM.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            else
                this.mnuImportBOM.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

            if (companyParm.TELBEBEX.Enabled == true)
                this.mnuTELBEBEX.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            else
                this.mnuTELBEBEX.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        private void mnuPreference_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog result is not checked, so MenuActivate runs whether the user saved or
            // cancelled.
            using (TelveNoPreference pref = new TelveNoPreference(companyParm))
            {
                pref.ShowDialog();
            }
            // Re-run after the dialog closes so menu visibility follows any changed settings.
            MenuActivate();
        }

        private void mnuImportCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // On first use, three wizard pages set cross-check, aggregation and sort in that
            // order. ImportCheck is then enabled and saved, so the pages are not shown on later
            // clicks.
            if (companyParm.ImportCheck.Enabled == false)
            {
                System.Windows.Forms.DialogResult result;

                using (ParmWiz wizParm = new ParmWiz(helpBaseForm.HelpNamespace))
                {
                    result = wizParm.ShowDialog();
                    // Example: Enable on page one, then Skip on pages two and three, gives
                    // cross-check on, aggregate off and sort off.
                    companyParm.CheckCrossCheckCustomerID.Enabled = (result == System.Windows.Forms.DialogResult.OK);
                }
                using (ParmWiz2 wizParm2 = new ParmWiz2(helpBaseForm.HelpNamespace))
                {
                    result = wizParm2.ShowDialog();
                    companyParm.CheckAggregate.Enabled = (result == System.Windows.Forms.DialogResult.OK);
                }
                using (ParmWiz3 wizParm3 = new ParmWiz3(helpBaseForm.HelpNamespace))
                {
                    result = wizParm3.ShowDialog();
                    companyParm.CheckSort.Enabled = (result == System.Windows.Forms.DialogResult.OK);
                }
                // This is set even when every page was skipped, so skipping the wizards never
                // blocks the import.
                companyParm.ImportCheck.Enabled = true;
                companyParm.Save();
            }
            
            ProcessImportCheck();
        }

        private void ProcessImportCheck()
        {
            ImportPaymentReceipt process = new ImportPaymentReceipt(companyParm);

            // Check import reads from CheckFileLocation and passes the file type label "Check" and
            // the process object into the shared Import form.
            Import form = new Import(companyParm, companyParm.CheckFileLocation, "Check", process);

            form.Title = "Import Checks";

            if (companyParm.CheckSort.Enabled == true)
            {
                // Orders rows by customer, then reference, then invoice, ascending, only when
                // CheckSort is enabled.
                form.SortString = "Customer, Reference, Invoice ASC";
            }

            // Show is modeless, so this method returns at once while the import form stays open.
            form.Show();
        }

        private void mnuImportBOM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // BOM import has no wizard. First use just enables the feature and saves it.
            if (companyParm.ImportBOM.Enabled == false)
            {
                companyParm.ImportBOM.Enabled = true;
                companyParm.Save();
            }
            ProcessImportBOM();
        }

        private void ProcessImportBOM()
        {
            ImportBOM process = new ImportBOM(companyParm);

            // BOM import also uses CheckFileLocation, the same location setting as check import.
            Import form = new Import(companyParm, companyParm.CheckFileLocation, "BOM", process);
            form.Title = "Import BOM";
            // UseType is set after the form is constructed but before it is shown.
            process.UseType = true;

            form.Show();
        }

        private void mnuInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wizard gets companyParm, and afterwards the code re-reads ImportInvoice.Enabled
            // instead of using the dialog result. No Save is called here.
            if (companyParm.ImportInvoice.Enabled == false)
            {
                using (WizImportInvoice wizParm = new WizImportInvoice(companyParm))
                {
                    wizParm.ShowDialog();
                }
                // If the wizard left invoice import disabled, nothing is imported.
                if (companyParm.ImportInvoice.Enabled == false) return; 
            }
            ProcessImportInvoice();

        }

        private void ProcessImportInvoice()
        { 
            ImportInvoice process;

            // When the ZalraNo custom option is on, its subclass replaces the standard invoice
            // processing.
            if (companyParm.CustomZalraNo.Enabled == true)
            {
                process = new ImportInvoiceZalraNo(companyParm);
            }
            else
            {
                process = new ImportInvoice(companyParm);
            }

            // Both process types are held as ImportInvoice, so Sorted and SortString below work
            // for either one.
            Import form = new Import(companyParm, companyParm.InvoiceFileLocation, "Invoice", process);

            form.Title = "Import Invoice";
            // The process itself decides whether rows are sorted and by what.
            if (process.Sorted == true) form.SortString = process.SortString;

            form.Show();
        }
        
        private void mnuOther_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // No feature flag gates this menu. After the wizard closes, nothing is saved or
            // refreshed here.
            using (ImportConvertOtherWiz wizParm = new ImportConvertOtherWiz(companyParm))
            {
                wizParm.ShowDialog();
            }
        }

        private void mnuTELBEBEX_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the other imports, this process also takes the active session and runs in its
            // own modal dialog instead of the shared Import form.
            TELBEBEXImportInvoice process = new TELBEBEXImportInvoice(Session.ActiveSession, companyParm);
            using (ImportTELBEBEX importForm = new ImportTELBEBEX(process))
            {
                importForm.ShowDialog();
                // The result form is built from process.Result after the TELBEBEX dialog closes. It is
                // shown modelessly, so it stays open after the dialog is disposed.
                TelveNoResult form = new TelveNoResult(companyParm, process.Result);
                form.Show();
            }
        }
    }
}
