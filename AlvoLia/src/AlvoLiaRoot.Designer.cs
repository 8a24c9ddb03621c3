using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraReports.UI;

using DALROTIX;
using DALROTIX.Quick;


namespace DALROTIX
{
    /// <summary>
    /// Main application window.
    /// </summary>
    public class AlvoLiaRoot : CCRQAppBase
	{
		private System.ComponentModel.IContainer components;

        private DevExpress.XtraBars.BarButtonItem mnuPreference;
        private DevExpress.XtraBars.Bar AppBar;
        private DevExpress.XtraBars.BarButtonItem mnuInvoice;
        private DevExpress.XtraBars.BarButtonItem mnuPurchase;
        private DevExpress.XtraBars.BarButtonItem mnuItems;
        private DevExpress.XtraBars.BarSubItem mnuForms;
        private DevExpress.XtraBars.BarButtonItem mnuFormInvoice;
        private DevExpress.XtraBars.BarButtonItem mnuFormPurchaseOrder;
        private DevExpress.XtraBars.BarButtonItem mnuFormItem;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.BarButtonItem mnuRefreshItemList;

        private AlvoLiaParmCommon companyParm;
        private DALROTIXDatasetItem companyItemData;


		public AlvoLiaRoot(string[] args)
            : base(args)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlvoLiaRoot));
            System.Drawing.Icon icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            DALROTIXFormControl.SetIcon(icon);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlvoLiaRoot));
            this.mnuPreference = new DevExpress.XtraBars.BarButtonItem();
            this.AppBar = new DevExpress.XtraBars.Bar();
            this.mnuForms = new DevExpress.XtraBars.BarSubItem();
            this.mnuFormInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormItem = new DevExpress.XtraBars.BarButtonItem();
            this.mnuInvoice = new DevExpress.XtraBars.BarButtonItem();
            this.mnuItems = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormPurchaseOrder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuPurchase = new DevExpress.XtraBars.BarButtonItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.mnuRefreshItemList = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Enabled = true;
            this.mnuRefresh.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRefreshItemList)});
            // 
            // MainMenu
            // 
            this.MainMenu.OptionsBar.AllowQuickCustomization = false;
            this.MainMenu.OptionsBar.DisableClose = true;
            this.MainMenu.OptionsBar.DisableCustomization = true;
            this.MainMenu.OptionsBar.DrawDragBorder = false;
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.AppBar});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuPreference,
            this.mnuInvoice,
            this.mnuPurchase,
            this.mnuItems,
            this.mnuForms,
            this.mnuFormInvoice,
            this.mnuFormPurchaseOrder,
            this.mnuFormItem,
            this.mnuRefreshItemList});
            this.BaseFormBarManager.MaxItemId = 55;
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
            this.AppBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.AppBar.DockCol = 1;
            this.AppBar.DockRow = 0;
            this.AppBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.AppBar.FloatLocation = new System.Drawing.Point(285, 211);
            this.AppBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPreference),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuForms),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPurchase),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuItems)});
            this.AppBar.Offset = 276;
            this.AppBar.OptionsBar.AllowQuickCustomization = false;
            this.AppBar.OptionsBar.DisableClose = true;
            this.AppBar.OptionsBar.DisableCustomization = true;
            this.AppBar.Text = "Application Bar";
            // 
            // mnuForms
            // 
            this.mnuForms.Caption = "&Templates";
            this.mnuForms.Id = 50;
            this.mnuForms.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormInvoice),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormPurchaseOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormItem)});
            this.mnuForms.Name = "mnuForms";
            // 
            // mnuFormInvoice
            // 
            this.mnuFormInvoice.Caption = "Orders";
            this.mnuFormInvoice.Id = 51;
            this.mnuFormInvoice.Name = "mnuFormInvoice";
            this.mnuFormInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormInvoice_ItemClick);
            // 
            // mnuFormItem
            // 
            this.mnuFormItem.Caption = "Items";
            this.mnuFormItem.Id = 53;
            this.mnuFormItem.Name = "mnuFormItem";
            this.mnuFormItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormItem_ItemClick);
            // 
            // mnuInvoice
            // 
            this.mnuInvoice.Caption = "&Orders";
            this.mnuInvoice.Id = 47;
            this.mnuInvoice.Name = "mnuInvoice";
            this.mnuInvoice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuInvoice_ItemClick);
            // 
            // mnuItems
            // 
            this.mnuItems.Caption = "&Items";
            this.mnuItems.Id = 49;
            this.mnuItems.Name = "mnuItems";
            this.mnuItems.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuItems_ItemClick);
            // 
            // mnuFormPurchaseOrder
            // 
            this.mnuFormPurchaseOrder.Caption = "Purchase Order";
            this.mnuFormPurchaseOrder.Id = 52;
            this.mnuFormPurchaseOrder.Name = "mnuFormPurchaseOrder";
            this.mnuFormPurchaseOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormPurchaseOrder_ItemClick);
            // 
            // mnuPurchase
            // 
            this.mnuPurchase.Caption = "Purchase &Order ";
            this.mnuPurchase.Id = 48;
            this.mnuPurchase.Name = "mnuPurchase";
            this.mnuPurchase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPurchase_ItemClick);
            // 
            // mnuRefreshItemList
            // 
            this.mnuRefreshItemList.Caption = "Item List";
            this.mnuRefreshItemList.Id = 54;
            this.mnuRefreshItemList.Name = "mnuRefreshItemList";
            this.mnuRefreshItemList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRefreshItemList_ItemClick);
            // 
            // AlvoLiaRoot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(704, 560);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlvoLiaRoot";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "AlvoLia";
            this.Load += new System.EventHandler(this.AlvoLia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


		protected override void setupCompany()
		{
			try
			{
                splashScreenManager1.ShowWaitForm();
				StatusMainWait("Setting things up...");

                LicenseHelper license = new LicenseHelper();
                license.Required();
                if (license.Check(false))
                {
                    DALROTIXInfo.CurrentInfo.LicenseSetup(license.Username, license.Organization, license.Serialnumber);

                    // application parameters
                    companyParm = new AlvoLiaParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, parmApplication, helpBaseForm.HelpNamespace);
                    if (companyParm.IsNew)
                    {
                        companyParm.Save();
                        installationWizardFinal();
                    }

                    // application reference
                    setupOpt1(true);

                    // menus
                    menuActivate();

                    // unit of measurement
                    UnitOfMeasure.GetUOMList();

                    // data that is global to the company
                    if (companyItemData == null)
                    {
                        companyItemData = new DALROTIXDatasetItem(this,
                            new DALROTIX.Quick.Item[] {
                                    new Inventory(companyParm.CurrentSession),
									new NonInventory(companyParm.CurrentSession),
									new Service(companyParm.CurrentSession),
									new OtherCharge(companyParm.CurrentSession),
                                    new Assembly(companyParm.CurrentSession),
                                    new Group(companyParm.CurrentSession)});
                        companyItemData.AddFilter(new Filter(new DALROTIXGuidCustom()));
                        companyItemData.SubscribeEvent(ItemRefreshing);
                        companyItemData.InventoryValuationEnable(DateTime.Now);

                        // and pass them to views...
                        OrderManage.ItemData = companyItemData;
                        OrderDetail.SetItemData(companyItemData.Data);
                    }
                }
                else
                {
                    DALROTIXInfo.CurrentLogger.logAlways("Trial mode");
                    // the Templates menu is not licensed and hands companyParm to the report editor
                    makeCompanyAnyway();
                }

            }
            catch (DeployLX.Licensing.v5.NoLicenseException)
            {
                DALROTIXInfo.CurrentLogger.logAlways("Trial mode");
                makeCompanyAnyway();
            }
			finally
			{
                splashScreenManager1.CloseWaitForm();
				StatusMainClose();
			}
		}


        protected override void setupOpt1(bool value)
        {
            mnuPreference.Enabled = value;
            mnuRefresh.Enabled = false;

            mnuInvoice.Enabled = value;
            mnuItems.Enabled = value;
            mnuPurchase.Enabled = value;
        }

        private void menuActivate()
        {
            // menubar
            mnuRefresh.Visibility = BarItemVisibility.Always;
            mnuRefresh.Enabled = true;

            // set custom field definitions
            DALROTIX.Quick.Customer.SetCustomFieldDefinitions(companyParm);
            DALROTIX.Quick.Item.SetCustomFieldDefinitions(companyParm);
            DALROTIX.Quick.Order.SetCustomFieldDefinitions(companyParm);
        }


        protected void ItemRefreshing(DALROTIXDatasetEventArgs e)
        {
            var data = e.Data;
        }


        protected override void makeCompanyAnyway()
        {
            // application parameters
            companyParm = new AlvoLiaParmCommon(DALROTIXInfo.CurrentInfo.ApplicationName, parmApplication, helpBaseForm.HelpNamespace);
        }


        protected override void installationWizardFinal()
        {
        }


		private void AlvoLia_Load(object sender, System.EventArgs e)
		{
            // load list of companies
            base.openCompany();

            ParmletWindow pw = new ParmletWindow(
                this.Name,
                parmApplication,
                this);

            // set form defaults
            SetParmlet(new ParmletWindow[] { pw });

            mnuInstall.Enabled = false;
		}



        #region action handlers
        private void mnuPreference_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (AlvoLiaPreferences pref = new AlvoLiaPreferences(companyParm))
            {
                pref.ShowDialog();
            }
            menuActivate();
        }


        public void RefreshData()
        {
        }


        private void mnuInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AlvoLiaInvoiceII frm = new AlvoLiaInvoiceII(companyParm, companyItemData);
            frm.Show();
        }


        private void mnuItems_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AlvoLiaItemII frm = new AlvoLiaItemII(companyParm, companyItemData);
            frm.Show();
        }


        private void mnuPurchase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AlvoLiaPurchase frm = new AlvoLiaPurchase(companyParm);
            frm.Show();
        }
        #endregion


        #region label editor
        private void mnuFormInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // reports that can be edited
            DALROTIXReportExpress reportLaser5160 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixSAL,
                AlvoLiaParmCommon.RepNameSALLaser5160,
                companyParm,
                new lblSalesLaser5160());
            DALROTIXReportExpress reportLaser5162 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixSAL,
                AlvoLiaParmCommon.RepNameSALLaser5162,
                companyParm,
                new lblSalesLaser5162());
            DALROTIXReportExpress reportLaser5167 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixSAL,
                AlvoLiaParmCommon.RepNameSALLaser5167,
                companyParm,
                new lblSalesLaser5167());
            DALROTIXReportExpress reportLaser6490 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixSAL,
                AlvoLiaParmCommon.RepNameSALLaser6490,
                companyParm,
                new lblSalesLaser6490());
            DALROTIXReportExpress reportZebra2X4 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixSAL,
                AlvoLiaParmCommon.RepNameSALZebra2X4,
                companyParm,
                new lblSalesZebra2X4());

            // create editor instance
            using (DALROTIXReportEdit reportEdit = new DALROTIXReportEdit(AlvoLiaParmCommon.PrefixSAL, enReportPrint.Quick, new dtaOrder(), companyParm, reportLaser5160, reportLaser5162, reportLaser5167, reportLaser6490, reportZebra2X4))
            {
                reportEdit.ShowDialog();
            }
        }
        #endregion


        #region purchase order label editor
        private void mnuFormPurchaseOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // reports that can be edited, the ones the purchase order labels print
            DALROTIXReportExpress reportLaser5160 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixPO,
                AlvoLiaParmCommon.RepNamePOLaser5160,
                companyParm,
                new rptLaserPO5160());
            DALROTIXReportExpress reportLaser5162 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixPO,
                AlvoLiaParmCommon.RepNamePOLaser5162,
                companyParm,
                new rptLabelLaserPO());
            DALROTIXReportExpress reportLaser5167 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixPO,
                AlvoLiaParmCommon.RepNamePOLaser5167,
                companyParm,
                new rptLaserPO5167());
            DALROTIXReportExpress reportZebra4X2 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixPO,
                AlvoLiaParmCommon.RepNamePOZebra4X2,
                companyParm,
                new rptLabelZebra4X2PO());

            // create editor instance
            using (DALROTIXReportEdit reportEdit = new DALROTIXReportEdit(AlvoLiaParmCommon.PrefixPO, enReportPrint.Quick, new DataLabelPO(), companyParm, reportLaser5160, reportLaser5162, reportLaser5167, reportZebra4X2))
            {
                reportEdit.ShowDialog();
            }
        }
        #endregion


        #region item label editor
        private void mnuFormItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // reports that can be edited
            DALROTIXReportExpress reportLaser5160 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixItem,
                AlvoLiaParmCommon.RepNameItemLaser5160, 
                companyParm, 
                new lblItemLaser5160() );
            DALROTIXReportExpress reportLaser5162 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixItem,
                AlvoLiaParmCommon.RepNameItemLaser5162, 
                companyParm, 
                new lblItemLaser5162() );
            DALROTIXReportExpress reportLaser5167 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixItem,
                AlvoLiaParmCommon.RepNameItemLaser5167, 
                companyParm, 
                new lblItemLaser5167() );
            DALROTIXReportExpress reportLaser6490 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixItem,
                AlvoLiaParmCommon.RepNameItemLaser6490, 
                companyParm, 
                new lblItem6490() );
            DALROTIXReportExpress reportZebra2X4 = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixItem,
                AlvoLiaParmCommon.RepNameItemZebra2X4, 
                companyParm, 
                new lblItemZebra2X4() );
            DALROTIXReportExpress reportTest = new DALROTIXReportExpress(
                AlvoLiaParmCommon.PrefixItem,
                AlvoLiaParmCommon.RepNameItemReport, 
                companyParm, 
                new rptItem() );
            
            // create editor instance
            using (DALROTIXReportEdit reportEdit = new DALROTIXReportEdit(AlvoLiaParmCommon.PrefixItem, enReportPrint.Quick, new DALROTIXQuickItem(), companyParm, reportLaser5160, reportLaser5162, reportLaser5167, reportLaser6490, reportZebra2X4, reportTest))
            {
                reportEdit.ShowDialog();
            }
        }
        #endregion

        private void mnuRefreshItemList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (companyItemData != null)
            {
                companyItemData.Refresh();
            }
        }

    }
}
