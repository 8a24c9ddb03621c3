namespace DALROTIX {
	partial class MELMELIARoot {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELMELIARoot));
            this.mnuPreference = new DevExpress.XtraBars.BarButtonItem();
            this.mnuBOM = new DevExpress.XtraBars.BarButtonItem();
            this.mnuOrder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuForms = new DevExpress.XtraBars.BarSubItem();
            this.mnuFormBOM = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormRequirements = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormAggregate = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormOrder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormWhereUsed = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormShopOrder = new DevExpress.XtraBars.BarButtonItem();
            this.mnuMultBuild = new DevExpress.XtraBars.BarButtonItem();
            this.BarBOM = new DevExpress.XtraBars.Bar();
            this.mnuCost = new DevExpress.XtraBars.BarButtonItem();
            this.mnuReport = new DevExpress.XtraBars.BarSubItem();
            this.mnuWhereUsed = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.edCurrentItemDate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.btnRefreshItemList = new DevExpress.XtraBars.BarButtonItem();
            this.barInventoryDate = new DevExpress.XtraBars.BarEditItem();
            this.baredInventoryDate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.mnuItemList = new DevExpress.XtraBars.BarButtonItem();
            this.mnuSalesbyItemDetail = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormItemList = new DevExpress.XtraBars.BarButtonItem();
            this.mnuFormSalesbyItemDetail = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edCurrentItemDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baredInventoryDate)).BeginInit();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.OptionsBar.AllowQuickCustomization = false;
            this.MainMenu.OptionsBar.DisableClose = true;
            this.MainMenu.OptionsBar.DisableCustomization = true;
            this.MainMenu.OptionsBar.DrawDragBorder = false;
            this.mnuRefresh.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRefreshItemList)});
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.BarBOM});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuPreference,
            this.mnuBOM,
            this.mnuOrder,
            this.mnuForms,
            this.mnuFormBOM,
            this.mnuFormRequirements,
            this.mnuFormOrder,
            this.mnuFormAggregate,
            this.mnuMultBuild,
            this.mnuCost,
            this.mnuReport,
            this.mnuFormWhereUsed,
            this.mnuWhereUsed,
            this.mnuFormShopOrder,
            this.btnRefreshItemList,
            this.barInventoryDate,
            this.barButtonItem1,
            this.mnuItemList,
            this.mnuSalesbyItemDetail,
            this.mnuFormItemList,
            this.mnuFormSalesbyItemDetail});
            this.BaseFormBarManager.MaxItemId = 60;
            this.BaseFormBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.edCurrentItemDate,
            this.baredInventoryDate});
            // 
            // sbarStatus
            // 
            this.sbarStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barInventoryDate, "", false, true, true, 114)});
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // mnuPreference
            // 
            this.mnuPreference.Caption = "&Preferences";
            this.mnuPreference.Id = 32;
            this.mnuPreference.Name = "mnuPreference";
            this.mnuPreference.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPreference_ItemClick);
            // 
            // mnuBOM
            // 
            this.mnuBOM.Caption = "&Assemblies";
            this.mnuBOM.Id = 33;
            this.mnuBOM.Name = "mnuBOM";
            this.mnuBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBOM_ItemClick);
            // 
            // mnuOrder
            // 
            this.mnuOrder.Caption = "&Order";
            this.mnuOrder.Id = 34;
            this.mnuOrder.Name = "mnuOrder";
            this.mnuOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuOrder_ItemClick);
            // 
            // mnuForms
            // 
            this.mnuForms.Caption = "Forms";
            this.mnuForms.Id = 35;
            this.mnuForms.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormBOM),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormRequirements),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormAggregate),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormWhereUsed),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormShopOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormItemList),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuFormSalesbyItemDetail)});
            this.mnuForms.Name = "mnuForms";
            // 
            // mnuFormBOM
            // 
            this.mnuFormBOM.Caption = "Bill of Material";
            this.mnuFormBOM.Id = 36;
            this.mnuFormBOM.Name = "mnuFormBOM";
            this.mnuFormBOM.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormBOM_ItemClick);
            // 
            // mnuFormRequirements
            // 
            this.mnuFormRequirements.Caption = "Requirements";
            this.mnuFormRequirements.Id = 37;
            this.mnuFormRequirements.Name = "mnuFormRequirements";
            this.mnuFormRequirements.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormRequirements_ItemClick);
            // 
            // mnuFormAggregate
            // 
            this.mnuFormAggregate.Caption = "Aggregate";
            this.mnuFormAggregate.Id = 39;
            this.mnuFormAggregate.Name = "mnuFormAggregate";
            this.mnuFormAggregate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormAggregate_ItemClick);
            // 
            // mnuFormOrder
            // 
            this.mnuFormOrder.Caption = "Order Requirements";
            this.mnuFormOrder.Id = 38;
            this.mnuFormOrder.Name = "mnuFormOrder";
            this.mnuFormOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormOrder_ItemClick);
            // 
            // mnuFormWhereUsed
            // 
            this.mnuFormWhereUsed.Caption = "Where Used";
            this.mnuFormWhereUsed.Id = 47;
            this.mnuFormWhereUsed.Name = "mnuFormWhereUsed";
            this.mnuFormWhereUsed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormWhereUsed_ItemClick);
            // 
            // mnuFormShopOrder
            // 
            this.mnuFormShopOrder.Caption = "Shop Order";
            this.mnuFormShopOrder.Id = 50;
            this.mnuFormShopOrder.Name = "mnuFormShopOrder";
            this.mnuFormShopOrder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormShopOrder_ItemClick);
            // 
            // mnuMultBuild
            // 
            this.mnuMultBuild.Caption = "&Mult-Build";
            this.mnuMultBuild.Id = 43;
            this.mnuMultBuild.Name = "mnuMultBuild";
            // 
            // BarBOM
            // 
            this.BarBOM.BarName = "MELMELIABar";
            this.BarBOM.DockCol = 1;
            this.BarBOM.DockRow = 0;
            this.BarBOM.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.BarBOM.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPreference),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuForms),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuBOM),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuCost),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuReport)});
            this.BarBOM.Offset = 265;
            this.BarBOM.OptionsBar.AllowQuickCustomization = false;
            this.BarBOM.OptionsBar.AllowRename = true;
            this.BarBOM.OptionsBar.MultiLine = true;
            this.BarBOM.Text = "MELMELIABar";
            // 
            // mnuCost
            // 
            this.mnuCost.Caption = "Cost";
            this.mnuCost.Id = 45;
            this.mnuCost.Name = "mnuCost";
            this.mnuCost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuCost_ItemClick);
            // 
            // mnuReport
            // 
            this.mnuReport.Caption = "&Report";
            this.mnuReport.Id = 46;
            this.mnuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuWhereUsed),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuItemList),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuSalesbyItemDetail)});
            this.mnuReport.Name = "mnuReport";
            // 
            // mnuWhereUsed
            // 
            this.mnuWhereUsed.Caption = "Where Used";
            this.mnuWhereUsed.Id = 48;
            this.mnuWhereUsed.Name = "mnuWhereUsed";
            this.mnuWhereUsed.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuWhereUsed_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 55;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // edCurrentItemDate
            // 
            this.edCurrentItemDate.AutoHeight = false;
            this.edCurrentItemDate.Mask.EditMask = "d";
            this.edCurrentItemDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.edCurrentItemDate.Name = "edCurrentItemDate";
            this.edCurrentItemDate.ReadOnly = true;
            // 
            // btnRefreshItemList
            // 
            this.btnRefreshItemList.Caption = "Item List";
            this.btnRefreshItemList.Id = 53;
            this.btnRefreshItemList.Name = "btnRefreshItemList";
            this.btnRefreshItemList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRefreshItemList_ItemClick);
            // 
            // barInventoryDate
            // 
            this.barInventoryDate.Edit = this.baredInventoryDate;
            this.barInventoryDate.Id = 54;
            this.barInventoryDate.Name = "barInventoryDate";
            // 
            // baredInventoryDate
            // 
            this.baredInventoryDate.AutoHeight = false;
            this.baredInventoryDate.DisplayFormat.FormatString = "d";
            this.baredInventoryDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.baredInventoryDate.Mask.EditMask = "d";
            this.baredInventoryDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.baredInventoryDate.Name = "baredInventoryDate";
            this.baredInventoryDate.ReadOnly = true;
            // 
            // mnuItemList
            // 
            this.mnuItemList.Caption = "Item List";
            this.mnuItemList.Id = 56;
            this.mnuItemList.Name = "mnuItemList";
            this.mnuItemList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuItemList_ItemClick);
            // 
            // mnuSalesbyItemDetail
            // 
            this.mnuSalesbyItemDetail.Caption = "Sales by Item Detail";
            this.mnuSalesbyItemDetail.Id = 57;
            this.mnuSalesbyItemDetail.Name = "mnuSalesbyItemDetail";
            this.mnuSalesbyItemDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuSalesbyItemDetail_ItemClick);
            // 
            // mnuFormItemList
            // 
            this.mnuFormItemList.Caption = "Item List";
            this.mnuFormItemList.Id = 58;
            this.mnuFormItemList.Name = "mnuFormItemList";
            this.mnuFormItemList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormItemList_ItemClick);
            // 
            // mnuFormSalesbyItemDetail
            // 
            this.mnuFormSalesbyItemDetail.Caption = "Sales by Item Detail";
            this.mnuFormSalesbyItemDetail.Id = 59;
            this.mnuFormSalesbyItemDetail.Name = "mnuFormSalesbyItemDetail";
            this.mnuFormSalesbyItemDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuFormSalesbyItemDetail_ItemClick);
            // 
            // MELMELIARoot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(672, 615);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "MELMELIARoot";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "MELMELIA";
            this.Load += new System.EventHandler(this.MELMELIA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edCurrentItemDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baredInventoryDate)).EndInit();
            this.ResumeLayout(false);

		}
        private DevExpress.XtraBars.BarButtonItem mnuPreference;
        private DevExpress.XtraBars.BarButtonItem mnuBOM;
        private DevExpress.XtraBars.BarButtonItem mnuOrder;
        private DevExpress.XtraBars.BarSubItem mnuForms;
        private DevExpress.XtraBars.BarButtonItem mnuFormBOM;
        private DevExpress.XtraBars.BarButtonItem mnuFormRequirements;
        private DevExpress.XtraBars.BarButtonItem mnuFormOrder;
        private DevExpress.XtraBars.BarButtonItem mnuFormAggregate;
        private DevExpress.XtraBars.BarButtonItem mnuMultBuild;
        private DevExpress.XtraBars.Bar BarBOM;
        private DevExpress.XtraBars.BarButtonItem mnuCost;
	    private DevExpress.XtraBars.BarSubItem mnuReport;
        private DevExpress.XtraBars.BarButtonItem mnuFormWhereUsed;
        private DevExpress.XtraBars.BarButtonItem mnuWhereUsed;
        private DevExpress.XtraBars.BarButtonItem mnuFormShopOrder;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit edCurrentItemDate;
        private DevExpress.XtraBars.BarButtonItem btnRefreshItemList;
        private DALROTIX.Quick.MELMELIAParmCommon companyParm;
        private DevExpress.XtraBars.BarEditItem barInventoryDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit baredInventoryDate;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraBars.BarButtonItem mnuFormItemList;
        private DevExpress.XtraBars.BarButtonItem mnuFormSalesbyItemDetail;
        private DevExpress.XtraBars.BarButtonItem mnuItemList;
        private DevExpress.XtraBars.BarButtonItem mnuSalesbyItemDetail;
        private DALROTIXDatasetItem companyItemData;
    #endregion
	}
}
