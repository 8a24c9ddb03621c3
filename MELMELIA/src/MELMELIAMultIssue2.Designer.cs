namespace DALROTIX
{
    partial class MELMELIAMultIssue2
    {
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
            if (disposing && (components != null))
            {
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELMELIAMultIssue2));
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            this.assyDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsMultAssyList = new dtaMultIssueList();
            this.dgAssemblyList = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncomeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCOGSAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssetAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPurchaseCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnPendingBuild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyCanBuild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyToBuild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyShort = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyRequired = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radExplosion = new DevExpress.XtraEditors.RadioGroup();
            this.chkUseSubs = new DevExpress.XtraEditors.CheckEdit();
            this.btnBuild = new DevExpress.XtraEditors.SimpleButton();
            this.btnRequirements = new DevExpress.XtraEditors.SimpleButton();
            this.chkAllowPending = new DevExpress.XtraEditors.CheckEdit();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.memoReportNote = new DevExpress.XtraEditors.MemoExEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkBuild = new DevExpress.XtraEditors.CheckEdit();
            this.chkBOMSingle = new DevExpress.XtraEditors.CheckEdit();
            this.chkBOMFull = new DevExpress.XtraEditors.CheckEdit();
            this.chkYield = new DevExpress.XtraEditors.CheckEdit();
            this.tabControlAssembly = new DevExpress.XtraTab.XtraTabControl();
            this.TabPageBuild = new DevExpress.XtraTab.XtraTabPage();
            this.chkIncludePending = new DevExpress.XtraEditors.CheckEdit();
            this.comboSite = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSite = new DevExpress.XtraEditors.LabelControl();
            this.chkYieldMaster = new DevExpress.XtraEditors.CheckEdit();
            this.dateBuildDate = new DevExpress.XtraEditors.DateEdit();
            this.lblBuildDate = new DevExpress.XtraEditors.LabelControl();
            this.grpBuildPrint = new DevExpress.XtraEditors.GroupControl();
            this.tabPagePrint = new DevExpress.XtraTab.XtraTabPage();
            this.chkYieldPrintMaster = new DevExpress.XtraEditors.CheckEdit();
            this.chkYieldPrint = new DevExpress.XtraEditors.CheckEdit();
            this.btnDisplaySelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.memoPrintReportNote = new DevExpress.XtraEditors.MemoExEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.rgPrintExplosion = new DevExpress.XtraEditors.RadioGroup();
            this.tabPageTest = new DevExpress.XtraTab.XtraTabPage();
            this.txtBuildOneSite = new DevExpress.XtraEditors.TextEdit();
            this.txtBuildOne = new DevExpress.XtraEditors.TextEdit();
            this.btnBuildOne = new DevExpress.XtraEditors.SimpleButton();
            this.btnFindBuild = new DevExpress.XtraEditors.SimpleButton();
            this.txtBuildNumber = new DevExpress.XtraEditors.TextEdit();
            this.chkUseShort = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assyDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMultAssyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssemblyList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radExplosion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSubs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowPending.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoReportNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBuild.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBOMSingle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBOMFull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAssembly)).BeginInit();
            this.tabControlAssembly.SuspendLayout();
            this.TabPageBuild.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePending.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYieldMaster.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBuildDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBuildDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBuildPrint)).BeginInit();
            this.grpBuildPrint.SuspendLayout();
            this.tabPagePrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkYieldPrintMaster.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYieldPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPrintReportNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgPrintExplosion.Properties)).BeginInit();
            this.tabPageTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildOneSite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseShort.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // XMLTreeListDisplay
            // 
            this.XMLTreeListDisplay.Location = new System.Drawing.Point(267, 0);
            this.XMLTreeListDisplay.Size = new System.Drawing.Size(278, 469);
            // 
            // assyDataBindingSource
            // 
            this.assyDataBindingSource.DataMember = "AssyData";
            this.assyDataBindingSource.DataSource = this.dsMultAssyList;
            // 
            // dsMultAssyList
            // 
            this.dsMultAssyList.DataSetName = "dtaMultIssueList";
            this.dsMultAssyList.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgAssemblyList
            // 
            this.dgAssemblyList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgAssemblyList.DataSource = this.assyDataBindingSource;
            this.dgAssemblyList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgAssemblyList.Location = new System.Drawing.Point(0, 1);
            this.dgAssemblyList.MainView = this.gridView1;
            this.dgAssemblyList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgAssemblyList.Name = "dgAssemblyList";
            this.dgAssemblyList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.dgAssemblyList.Size = new System.Drawing.Size(542, 195);
            this.dgAssemblyList.TabIndex = 15;
            this.dgAssemblyList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFullName,
            this.colSalesDescription,
            this.colPurchaseDescription,
            this.colIncomeAccount,
            this.colCOGSAccount,
            this.colAssetAccount,
            this.colPreferredVendor,
            this.colName,
            this.colIsActive,
            this.colPurchaseCost,
            this.colAverageCost,
            this.colQuantityOnHand,
            this.colQuantityOnOrder,
            this.colQuantityOnSalesOrder,
            this.colSalesPrice,
            this.colReorderBuildPoint,
            this.colOnPendingBuild,
            this.colQtyCanBuild,
            this.colQtyToBuild,
            this.colNetAvailable,
            this.colItemCost,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005,
            this.colQtyShort,
            this.colQtyRequired});
            this.gridView1.GridControl = this.dgAssemblyList;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // colFullName
            // 
            this.colFullName.Caption = "ID";
            this.colFullName.FieldName = "FullName";
            this.colFullName.Name = "colFullName";
            this.colFullName.OptionsColumn.AllowEdit = false;
            this.colFullName.OptionsColumn.ReadOnly = true;
            this.colFullName.Visible = true;
            this.colFullName.VisibleIndex = 0;
            // 
            // colSalesDescription
            // 
            this.colSalesDescription.Caption = "Sales Desc";
            this.colSalesDescription.FieldName = "SalesDescription";
            this.colSalesDescription.Name = "colSalesDescription";
            this.colSalesDescription.OptionsColumn.AllowEdit = false;
            this.colSalesDescription.OptionsColumn.AllowFocus = false;
            this.colSalesDescription.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseDescription
            // 
            this.colPurchaseDescription.Caption = "Purch Desc";
            this.colPurchaseDescription.FieldName = "PurchaseDescription";
            this.colPurchaseDescription.Name = "colPurchaseDescription";
            this.colPurchaseDescription.OptionsColumn.AllowEdit = false;
            this.colPurchaseDescription.OptionsColumn.AllowFocus = false;
            this.colPurchaseDescription.OptionsColumn.ReadOnly = true;
            this.colPurchaseDescription.Visible = true;
            this.colPurchaseDescription.VisibleIndex = 1;
            // 
            // colIncomeAccount
            // 
            this.colIncomeAccount.Caption = "Income Accnt";
            this.colIncomeAccount.FieldName = "IncomeAccount";
            this.colIncomeAccount.Name = "colIncomeAccount";
            this.colIncomeAccount.OptionsColumn.AllowEdit = false;
            this.colIncomeAccount.OptionsColumn.AllowFocus = false;
            this.colIncomeAccount.OptionsColumn.ReadOnly = true;
            // 
            // colCOGSAccount
            // 
            this.colCOGSAccount.Caption = "COGS Accnt";
            this.colCOGSAccount.FieldName = "COGSAccount";
            this.colCOGSAccount.Name = "colCOGSAccount";
            this.colCOGSAccount.OptionsColumn.AllowEdit = false;
            this.colCOGSAccount.OptionsColumn.AllowFocus = false;
            this.colCOGSAccount.OptionsColumn.ReadOnly = true;
            // 
            // colAssetAccount
            // 
            this.colAssetAccount.Caption = "Asset Accnt";
            this.colAssetAccount.FieldName = "AssetAccount";
            this.colAssetAccount.Name = "colAssetAccount";
            this.colAssetAccount.OptionsColumn.AllowEdit = false;
            this.colAssetAccount.OptionsColumn.AllowFocus = false;
            this.colAssetAccount.OptionsColumn.ReadOnly = true;
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.Caption = "Pref Vend";
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
            this.colPreferredVendor.OptionsColumn.AllowEdit = false;
            this.colPreferredVendor.OptionsColumn.AllowFocus = false;
            this.colPreferredVendor.OptionsColumn.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            this.colIsActive.OptionsColumn.AllowFocus = false;
            this.colIsActive.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colPurchaseCost
            // 
            this.colPurchaseCost.Caption = "Purch Cost";
            this.colPurchaseCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colPurchaseCost.FieldName = "PurchaseCost";
            this.colPurchaseCost.Name = "colPurchaseCost";
            this.colPurchaseCost.OptionsColumn.AllowEdit = false;
            this.colPurchaseCost.OptionsColumn.AllowFocus = false;
            this.colPurchaseCost.OptionsColumn.ReadOnly = true;
            // 
            // colAverageCost
            // 
            this.colAverageCost.Caption = "Ave Cost";
            this.colAverageCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            this.colAverageCost.OptionsColumn.AllowEdit = false;
            this.colAverageCost.OptionsColumn.AllowFocus = false;
            this.colAverageCost.OptionsColumn.ReadOnly = true;
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.Caption = "On Hand";
            this.colQuantityOnHand.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantityOnHand.FieldName = "OnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            this.colQuantityOnHand.OptionsColumn.AllowEdit = false;
            this.colQuantityOnHand.OptionsColumn.AllowFocus = false;
            this.colQuantityOnHand.OptionsColumn.ReadOnly = true;
            this.colQuantityOnHand.ToolTip = "Qty On Hand as of build date (supply)";
            this.colQuantityOnHand.Visible = true;
            this.colQuantityOnHand.VisibleIndex = 2;
            // 
            // colQuantityOnOrder
            // 
            this.colQuantityOnOrder.Caption = "On PO";
            this.colQuantityOnOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantityOnOrder.FieldName = "OnPurchaseOrder";
            this.colQuantityOnOrder.Name = "colQuantityOnOrder";
            this.colQuantityOnOrder.OptionsColumn.AllowEdit = false;
            this.colQuantityOnOrder.OptionsColumn.AllowFocus = false;
            this.colQuantityOnOrder.OptionsColumn.ReadOnly = true;
            this.colQuantityOnOrder.ToolTip = "Qty on open PO\'s (supply)";
            this.colQuantityOnOrder.Visible = true;
            this.colQuantityOnOrder.VisibleIndex = 3;
            // 
            // colQuantityOnSalesOrder
            // 
            this.colQuantityOnSalesOrder.Caption = "On Sales Order";
            this.colQuantityOnSalesOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantityOnSalesOrder.FieldName = "OnSalesOrder";
            this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.OptionsColumn.AllowEdit = false;
            this.colQuantityOnSalesOrder.OptionsColumn.AllowFocus = false;
            this.colQuantityOnSalesOrder.OptionsColumn.ReadOnly = true;
            this.colQuantityOnSalesOrder.ToolTip = "Qty on open Sales Orders (demand)";
            this.colQuantityOnSalesOrder.Visible = true;
            this.colQuantityOnSalesOrder.VisibleIndex = 4;
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "Sales Price";
            this.colSalesPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            this.colSalesPrice.OptionsColumn.AllowEdit = false;
            this.colSalesPrice.OptionsColumn.AllowFocus = false;
            this.colSalesPrice.OptionsColumn.ReadOnly = true;
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.Caption = "Reorder/Build Point";
            this.colReorderBuildPoint.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            this.colReorderBuildPoint.OptionsColumn.AllowEdit = false;
            this.colReorderBuildPoint.OptionsColumn.AllowFocus = false;
            this.colReorderBuildPoint.OptionsColumn.ReadOnly = true;
            // 
            // colOnPendingBuild
            // 
            this.colOnPendingBuild.Caption = "On Pend Build";
            this.colOnPendingBuild.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colOnPendingBuild.FieldName = "OnPendingBuild";
            this.colOnPendingBuild.Name = "colOnPendingBuild";
            this.colOnPendingBuild.OptionsColumn.AllowEdit = false;
            this.colOnPendingBuild.OptionsColumn.AllowFocus = false;
            this.colOnPendingBuild.OptionsColumn.ReadOnly = true;
            this.colOnPendingBuild.ToolTip = "Qty of assy as a component of a pending build (demand)";
            this.colOnPendingBuild.Visible = true;
            this.colOnPendingBuild.VisibleIndex = 5;
            // 
            // colQtyCanBuild
            // 
            this.colQtyCanBuild.Caption = "Can Build";
            this.colQtyCanBuild.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQtyCanBuild.FieldName = "QtyCanBuild";
            this.colQtyCanBuild.Name = "colQtyCanBuild";
            this.colQtyCanBuild.OptionsColumn.AllowEdit = false;
            this.colQtyCanBuild.OptionsColumn.AllowFocus = false;
            this.colQtyCanBuild.OptionsColumn.ReadOnly = true;
            this.colQtyCanBuild.ToolTip = "QuickBooks simple calc for how many can be built";
            this.colQtyCanBuild.Visible = true;
            this.colQtyCanBuild.VisibleIndex = 6;
            // 
            // colQtyToBuild
            // 
            this.colQtyToBuild.Caption = "To Build";
            this.colQtyToBuild.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQtyToBuild.FieldName = "QtyToBuild";
            this.colQtyToBuild.Name = "colQtyToBuild";
            this.colQtyToBuild.OptionsColumn.AllowEdit = false;
            this.colQtyToBuild.OptionsColumn.AllowFocus = false;
            this.colQtyToBuild.OptionsColumn.ReadOnly = true;
            this.colQtyToBuild.ToolTip = "Qty of pending builds (supply)";
            this.colQtyToBuild.Visible = true;
            this.colQtyToBuild.VisibleIndex = 7;
            // 
            // colNetAvailable
            // 
            this.colNetAvailable.Caption = "Net Avail";
            this.colNetAvailable.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNetAvailable.FieldName = "NetAvailable";
            this.colNetAvailable.Name = "colNetAvailable";
            this.colNetAvailable.OptionsColumn.AllowEdit = false;
            this.colNetAvailable.OptionsColumn.AllowFocus = false;
            this.colNetAvailable.OptionsColumn.ReadOnly = true;
            this.colNetAvailable.ToolTip = "On Hand - On SO - On Pending + On PO + To Build + Required";
            this.colNetAvailable.Visible = true;
            this.colNetAvailable.VisibleIndex = 8;
            // 
            // colItemCost
            // 
            this.colItemCost.Caption = "ItemCost";
            this.colItemCost.FieldName = "ItemCost";
            this.colItemCost.Name = "colItemCost";
            this.colItemCost.OptionsColumn.AllowEdit = false;
            this.colItemCost.OptionsColumn.AllowFocus = false;
            this.colItemCost.OptionsColumn.ReadOnly = true;
            // 
            // colItemOption001
            // 
            this.colItemOption001.Caption = "ItemOption001";
            this.colItemOption001.FieldName = "ItemOption001";
            this.colItemOption001.Name = "colItemOption001";
            this.colItemOption001.OptionsColumn.AllowEdit = false;
            this.colItemOption001.OptionsColumn.AllowFocus = false;
            this.colItemOption001.OptionsColumn.ReadOnly = true;
            // 
            // colItemOption002
            // 
            this.colItemOption002.Caption = "ItemOption002";
            this.colItemOption002.FieldName = "ItemOption002";
            this.colItemOption002.Name = "colItemOption002";
            this.colItemOption002.OptionsColumn.AllowEdit = false;
            this.colItemOption002.OptionsColumn.AllowFocus = false;
            this.colItemOption002.OptionsColumn.ReadOnly = true;
            // 
            // colItemOption003
            // 
            this.colItemOption003.Caption = "ItemOption003";
            this.colItemOption003.FieldName = "ItemOption003";
            this.colItemOption003.Name = "colItemOption003";
            this.colItemOption003.OptionsColumn.AllowEdit = false;
            this.colItemOption003.OptionsColumn.AllowFocus = false;
            this.colItemOption003.OptionsColumn.ReadOnly = true;
            // 
            // colItemOption004
            // 
            this.colItemOption004.Caption = "ItemOption004";
            this.colItemOption004.FieldName = "ItemOption004";
            this.colItemOption004.Name = "colItemOption004";
            this.colItemOption004.OptionsColumn.AllowEdit = false;
            this.colItemOption004.OptionsColumn.AllowFocus = false;
            this.colItemOption004.OptionsColumn.ReadOnly = true;
            // 
            // colItemOption005
            // 
            this.colItemOption005.Caption = "ItemOption005";
            this.colItemOption005.FieldName = "ItemOption005";
            this.colItemOption005.Name = "colItemOption005";
            this.colItemOption005.OptionsColumn.AllowEdit = false;
            this.colItemOption005.OptionsColumn.AllowFocus = false;
            this.colItemOption005.OptionsColumn.ReadOnly = true;
            // 
            // colQtyShort
            // 
            this.colQtyShort.FieldName = "QtyShort";
            this.colQtyShort.Name = "colQtyShort";
            this.colQtyShort.OptionsColumn.AllowEdit = false;
            this.colQtyShort.OptionsColumn.AllowFocus = false;
            this.colQtyShort.OptionsColumn.ReadOnly = true;
            this.colQtyShort.ToolTip = "Simple Calculated Shortage: Required - On Hand";
            this.colQtyShort.Visible = true;
            this.colQtyShort.VisibleIndex = 9;
            // 
            // colQtyRequired
            // 
            this.colQtyRequired.Caption = "Required";
            this.colQtyRequired.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQtyRequired.FieldName = "QtyRequired";
            this.colQtyRequired.Name = "colQtyRequired";
            this.colQtyRequired.ToolTip = "Enter the quantity you want to build";
            this.colQtyRequired.Visible = true;
            this.colQtyRequired.VisibleIndex = 10;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.radExplosion);
            this.groupControl1.Location = new System.Drawing.Point(102, 7);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(213, 55);
            this.groupControl1.TabIndex = 22;
            this.groupControl1.Text = "Explosion Level";
            // 
            // radExplosion
            // 
            this.radExplosion.EditValue = false;
            this.radExplosion.Location = new System.Drawing.Point(7, 17);
            this.radExplosion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radExplosion.Name = "radExplosion";
            this.radExplosion.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Single Level"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Full Level")});
            this.radExplosion.Size = new System.Drawing.Size(199, 32);
            this.radExplosion.TabIndex = 0;
            this.radExplosion.SelectedIndexChanged += new System.EventHandler(this.radExplosion_SelectedIndexChanged);
            // 
            // chkUseSubs
            // 
            this.chkUseSubs.Location = new System.Drawing.Point(321, 8);
            this.chkUseSubs.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkUseSubs.Name = "chkUseSubs";
            this.chkUseSubs.Properties.Caption = "Use SubAssembly Balances";
            this.chkUseSubs.Size = new System.Drawing.Size(160, 19);
            toolTipTitleItem1.Text = "SubAssembly Balances";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.chkUseSubs.SuperTip = superToolTip1;
            this.chkUseSubs.TabIndex = 1;
            // 
            // btnBuild
            // 
            this.btnBuild.Location = new System.Drawing.Point(4, 31);
            this.btnBuild.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Size = new System.Drawing.Size(93, 19);
            toolTipTitleItem2.Text = "Build";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnBuild.SuperTip = superToolTip2;
            this.btnBuild.TabIndex = 23;
            this.btnBuild.Text = "Build";
            this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // btnRequirements
            // 
            this.btnRequirements.Location = new System.Drawing.Point(4, 7);
            this.btnRequirements.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRequirements.Name = "btnRequirements";
            this.btnRequirements.Size = new System.Drawing.Size(93, 19);
            toolTipTitleItem3.Text = "Requirements";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "This displayes the aggregate requirements of components for all assemblies that are listed in the \"Required\" column.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnRequirements.SuperTip = superToolTip3;
            this.btnRequirements.TabIndex = 24;
            this.btnRequirements.Text = "Requirements";
            this.btnRequirements.Click += new System.EventHandler(this.btnRequirements_Click);
            // 
            // chkAllowPending
            // 
            this.chkAllowPending.Enabled = false;
            this.chkAllowPending.Location = new System.Drawing.Point(321, 31);
            this.chkAllowPending.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkAllowPending.Name = "chkAllowPending";
            this.chkAllowPending.Properties.Caption = "Allow Pending Builds";
            this.chkAllowPending.Size = new System.Drawing.Size(160, 19);
            toolTipTitleItem4.Text = "Allow Pending Builds";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "If you check this the program will issue a pending build if there aren\'t enough items available to build an assembly. Otherwise, some builds will be skipped (and marked in the result display).";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.chkAllowPending.SuperTip = superToolTip4;
            this.chkAllowPending.TabIndex = 26;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(4, 54);
            this.btnClear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(93, 19);
            toolTipTitleItem5.Text = "Clear";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "This will set the \"Required\" column back to zero for all items.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnClear.SuperTip = superToolTip5;
            this.btnClear.TabIndex = 25;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // memoReportNote
            // 
            this.memoReportNote.Location = new System.Drawing.Point(109, 20);
            this.memoReportNote.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.memoReportNote.MenuManager = this.BaseFormBarManager;
            this.memoReportNote.Name = "memoReportNote";
            this.memoReportNote.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoReportNote.Properties.ShowIcon = false;
            this.memoReportNote.Size = new System.Drawing.Size(396, 20);
            this.memoReportNote.TabIndex = 27;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(2, 22);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 13);
            this.labelControl1.TabIndex = 28;
            this.labelControl1.Text = "Report Note";
            // 
            // chkBuild
            // 
            this.chkBuild.Location = new System.Drawing.Point(2, 47);
            this.chkBuild.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkBuild.Name = "chkBuild";
            this.chkBuild.Properties.Caption = "Print Build";
            this.chkBuild.Size = new System.Drawing.Size(90, 19);
            toolTipTitleItem6.Text = "Print Build";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Print a report based on the Build (single level)";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.chkBuild.SuperTip = superToolTip6;
            this.chkBuild.TabIndex = 29;
            // 
            // chkBOMSingle
            // 
            this.chkBOMSingle.Location = new System.Drawing.Point(249, 47);
            this.chkBOMSingle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkBOMSingle.Name = "chkBOMSingle";
            this.chkBOMSingle.Properties.Caption = "Print BOM (single)";
            this.chkBOMSingle.Size = new System.Drawing.Size(107, 19);
            toolTipTitleItem7.Text = "Print BOM (Single)";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Print a single level BOM based on the builds";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.chkBOMSingle.SuperTip = superToolTip7;
            this.chkBOMSingle.TabIndex = 30;
            // 
            // chkBOMFull
            // 
            this.chkBOMFull.Location = new System.Drawing.Point(128, 47);
            this.chkBOMFull.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkBOMFull.Name = "chkBOMFull";
            this.chkBOMFull.Properties.Caption = "Print BOM (Full)";
            this.chkBOMFull.Size = new System.Drawing.Size(107, 19);
            toolTipTitleItem8.Text = "Print BOM (Full)";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Print a full level BOM based on the assembly built (will be single level if you pick a single level explosion level)";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.chkBOMFull.SuperTip = superToolTip8;
            this.chkBOMFull.TabIndex = 31;
            // 
            // chkYield
            // 
            this.chkYield.Location = new System.Drawing.Point(321, 101);
            this.chkYield.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkYield.MenuManager = this.BaseFormBarManager;
            this.chkYield.Name = "chkYield";
            this.chkYield.Properties.Caption = "Yield Calculation";
            this.chkYield.Size = new System.Drawing.Size(106, 19);
            toolTipTitleItem9.Text = "Yield Calculation";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "This will make an inventory adjustment to the assembly item based on the yield factor.";
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = "DO NOT use this unless you understand how this feature works ";
            superToolTip9.Items.Add(toolTipTitleItem9);
            superToolTip9.Items.Add(toolTipItem9);
            superToolTip9.Items.Add(toolTipTitleItem10);
            this.chkYield.SuperTip = superToolTip9;
            this.chkYield.TabIndex = 32;
            this.chkYield.Visible = false;
            this.chkYield.CheckedChanged += new System.EventHandler(this.chkYield_CheckedChanged);
            // 
            // tabControlAssembly
            // 
            this.tabControlAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlAssembly.Location = new System.Drawing.Point(3, 200);
            this.tabControlAssembly.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControlAssembly.Name = "tabControlAssembly";
            this.tabControlAssembly.SelectedTabPage = this.TabPageBuild;
            this.tabControlAssembly.Size = new System.Drawing.Size(538, 265);
            this.tabControlAssembly.TabIndex = 33;
            this.tabControlAssembly.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabPageBuild,
            this.tabPagePrint,
            this.tabPageTest});
            // 
            // TabPageBuild
            // 
            this.TabPageBuild.Controls.Add(this.chkUseShort);
            this.TabPageBuild.Controls.Add(this.chkIncludePending);
            this.TabPageBuild.Controls.Add(this.comboSite);
            this.TabPageBuild.Controls.Add(this.lblSite);
            this.TabPageBuild.Controls.Add(this.chkYieldMaster);
            this.TabPageBuild.Controls.Add(this.dateBuildDate);
            this.TabPageBuild.Controls.Add(this.lblBuildDate);
            this.TabPageBuild.Controls.Add(this.grpBuildPrint);
            this.TabPageBuild.Controls.Add(this.chkYield);
            this.TabPageBuild.Controls.Add(this.chkAllowPending);
            this.TabPageBuild.Controls.Add(this.btnClear);
            this.TabPageBuild.Controls.Add(this.groupControl1);
            this.TabPageBuild.Controls.Add(this.btnRequirements);
            this.TabPageBuild.Controls.Add(this.btnBuild);
            this.TabPageBuild.Controls.Add(this.chkUseSubs);
            this.TabPageBuild.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TabPageBuild.Name = "TabPageBuild";
            this.TabPageBuild.Size = new System.Drawing.Size(533, 239);
            this.TabPageBuild.Text = "Requirements/Build";
            // 
            // chkIncludePending
            // 
            this.chkIncludePending.Location = new System.Drawing.Point(321, 55);
            this.chkIncludePending.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkIncludePending.Name = "chkIncludePending";
            this.chkIncludePending.Properties.Caption = "Include Pending Builds";
            this.chkIncludePending.Size = new System.Drawing.Size(160, 19);
            toolTipTitleItem11.Text = "Include  Pending Builds";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = resources.GetString("toolTipItem11.Text");
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = "Use this with caution";
            superToolTip10.Items.Add(toolTipTitleItem11);
            superToolTip10.Items.Add(toolTipItem11);
            superToolTip10.Items.Add(toolTipTitleItem12);
            this.chkIncludePending.SuperTip = superToolTip10;
            this.chkIncludePending.TabIndex = 41;
            // 
            // comboSite
            // 
            this.comboSite.Location = new System.Drawing.Point(78, 102);
            this.comboSite.MenuManager = this.BaseFormBarManager;
            this.comboSite.Name = "comboSite";
            this.comboSite.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSite.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboSite.Size = new System.Drawing.Size(146, 20);
            this.comboSite.TabIndex = 38;
            this.comboSite.Visible = false;
            // 
            // lblSite
            // 
            this.lblSite.Location = new System.Drawing.Point(18, 105);
            this.lblSite.Name = "lblSite";
            this.lblSite.Size = new System.Drawing.Size(43, 13);
            this.lblSite.TabIndex = 37;
            this.lblSite.Text = "Build Site";
            this.lblSite.Visible = false;
            // 
            // chkYieldMaster
            // 
            this.chkYieldMaster.Location = new System.Drawing.Point(321, 124);
            this.chkYieldMaster.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkYieldMaster.MenuManager = this.BaseFormBarManager;
            this.chkYieldMaster.Name = "chkYieldMaster";
            this.chkYieldMaster.Properties.Caption = "Include Top Assembly Yield";
            this.chkYieldMaster.Size = new System.Drawing.Size(172, 19);
            toolTipTitleItem13.Text = "Yield Calculation";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Include the yield of the highest level assembly in the calculations";
            toolTipTitleItem14.LeftIndent = 6;
            toolTipTitleItem14.Text = "DO NOT use this unless you understand how this feature works ";
            superToolTip11.Items.Add(toolTipTitleItem13);
            superToolTip11.Items.Add(toolTipItem12);
            superToolTip11.Items.Add(toolTipTitleItem14);
            this.chkYieldMaster.SuperTip = superToolTip11;
            this.chkYieldMaster.TabIndex = 36;
            this.chkYieldMaster.Visible = false;
            // 
            // dateBuildDate
            // 
            this.dateBuildDate.EditValue = null;
            this.dateBuildDate.Enabled = false;
            this.dateBuildDate.Location = new System.Drawing.Point(78, 77);
            this.dateBuildDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateBuildDate.MenuManager = this.BaseFormBarManager;
            this.dateBuildDate.Name = "dateBuildDate";
            this.dateBuildDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateBuildDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateBuildDate.Size = new System.Drawing.Size(105, 20);
            toolTipTitleItem15.Text = "Build Date";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "This is the date of the build transaction. If you change this, the inventory will reload values for that date";
            superToolTip12.Items.Add(toolTipTitleItem15);
            superToolTip12.Items.Add(toolTipItem13);
            this.dateBuildDate.SuperTip = superToolTip12;
            this.dateBuildDate.TabIndex = 35;
            // 
            // lblBuildDate
            // 
            this.lblBuildDate.Enabled = false;
            this.lblBuildDate.Location = new System.Drawing.Point(18, 80);
            this.lblBuildDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblBuildDate.Name = "lblBuildDate";
            this.lblBuildDate.Size = new System.Drawing.Size(48, 13);
            this.lblBuildDate.TabIndex = 34;
            this.lblBuildDate.Text = "Build Date";
            // 
            // grpBuildPrint
            // 
            this.grpBuildPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBuildPrint.Controls.Add(this.chkBuild);
            this.grpBuildPrint.Controls.Add(this.labelControl1);
            this.grpBuildPrint.Controls.Add(this.chkBOMFull);
            this.grpBuildPrint.Controls.Add(this.chkBOMSingle);
            this.grpBuildPrint.Controls.Add(this.memoReportNote);
            this.grpBuildPrint.Location = new System.Drawing.Point(5, 156);
            this.grpBuildPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpBuildPrint.Name = "grpBuildPrint";
            this.grpBuildPrint.Size = new System.Drawing.Size(521, 80);
            this.grpBuildPrint.TabIndex = 33;
            this.grpBuildPrint.Text = "Print Options for Build";
            // 
            // tabPagePrint
            // 
            this.tabPagePrint.Controls.Add(this.chkYieldPrintMaster);
            this.tabPagePrint.Controls.Add(this.chkYieldPrint);
            this.tabPagePrint.Controls.Add(this.btnDisplaySelected);
            this.tabPagePrint.Controls.Add(this.btnPrintAll);
            this.tabPagePrint.Controls.Add(this.btnPrintSelected);
            this.tabPagePrint.Controls.Add(this.labelControl2);
            this.tabPagePrint.Controls.Add(this.memoPrintReportNote);
            this.tabPagePrint.Controls.Add(this.groupControl2);
            this.tabPagePrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPagePrint.Name = "tabPagePrint";
            this.tabPagePrint.Size = new System.Drawing.Size(533, 239);
            this.tabPagePrint.Text = "Print BOM";
            // 
            // chkYieldPrintMaster
            // 
            this.chkYieldPrintMaster.Location = new System.Drawing.Point(275, 106);
            this.chkYieldPrintMaster.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkYieldPrintMaster.MenuManager = this.BaseFormBarManager;
            this.chkYieldPrintMaster.Name = "chkYieldPrintMaster";
            this.chkYieldPrintMaster.Properties.Caption = "Include Top Assembly Yield";
            this.chkYieldPrintMaster.Size = new System.Drawing.Size(172, 19);
            toolTipTitleItem16.Text = "Yield Calculation";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Include the yield of the highest level assembly in the calculations";
            toolTipTitleItem17.LeftIndent = 6;
            toolTipTitleItem17.Text = "DO NOT use this unless you understand how this feature works ";
            superToolTip13.Items.Add(toolTipTitleItem16);
            superToolTip13.Items.Add(toolTipItem14);
            superToolTip13.Items.Add(toolTipTitleItem17);
            this.chkYieldPrintMaster.SuperTip = superToolTip13;
            this.chkYieldPrintMaster.TabIndex = 35;
            this.chkYieldPrintMaster.Visible = false;
            // 
            // chkYieldPrint
            // 
            this.chkYieldPrint.Location = new System.Drawing.Point(275, 84);
            this.chkYieldPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkYieldPrint.MenuManager = this.BaseFormBarManager;
            this.chkYieldPrint.Name = "chkYieldPrint";
            this.chkYieldPrint.Properties.Caption = "Yield Calculation";
            this.chkYieldPrint.Size = new System.Drawing.Size(106, 19);
            toolTipTitleItem18.Text = "Yield Calculation";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "This will make an inventory adjustment to the assembly item based on the yield factor.";
            toolTipTitleItem19.LeftIndent = 6;
            toolTipTitleItem19.Text = "DO NOT use this unless you understand how this feature works ";
            superToolTip14.Items.Add(toolTipTitleItem18);
            superToolTip14.Items.Add(toolTipItem15);
            superToolTip14.Items.Add(toolTipTitleItem19);
            this.chkYieldPrint.SuperTip = superToolTip14;
            this.chkYieldPrint.TabIndex = 34;
            this.chkYieldPrint.Visible = false;
            this.chkYieldPrint.CheckedChanged += new System.EventHandler(this.chkYieldPrint_CheckedChanged);
            // 
            // btnDisplaySelected
            // 
            this.btnDisplaySelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDisplaySelected.Location = new System.Drawing.Point(260, 14);
            this.btnDisplaySelected.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDisplaySelected.Name = "btnDisplaySelected";
            this.btnDisplaySelected.Size = new System.Drawing.Size(122, 19);
            this.btnDisplaySelected.TabIndex = 33;
            this.btnDisplaySelected.Text = "Display Selected";
            this.btnDisplaySelected.Click += new System.EventHandler(this.btnDisplaySelected_Click);
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintAll.Location = new System.Drawing.Point(6, 14);
            this.btnPrintAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(122, 19);
            toolTipTitleItem20.Text = "Print BOM - All";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Print a BOM report for all assemblies that show in the list above";
            superToolTip15.Items.Add(toolTipTitleItem20);
            superToolTip15.Items.Add(toolTipItem16);
            this.btnPrintAll.SuperTip = superToolTip15;
            this.btnPrintAll.TabIndex = 31;
            this.btnPrintAll.Text = "Print All";
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // btnPrintSelected
            // 
            this.btnPrintSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintSelected.Location = new System.Drawing.Point(133, 14);
            this.btnPrintSelected.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrintSelected.Name = "btnPrintSelected";
            this.btnPrintSelected.Size = new System.Drawing.Size(122, 19);
            toolTipTitleItem21.Text = "Print BOM - Selected";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "Print a BOM for just those assemblies that you have selected from the list";
            superToolTip16.Items.Add(toolTipTitleItem21);
            superToolTip16.Items.Add(toolTipItem17);
            this.btnPrintSelected.SuperTip = superToolTip16;
            this.btnPrintSelected.TabIndex = 32;
            this.btnPrintSelected.Text = "Print Selected";
            this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 49);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(59, 13);
            this.labelControl2.TabIndex = 30;
            this.labelControl2.Text = "Report Note";
            // 
            // memoPrintReportNote
            // 
            this.memoPrintReportNote.Location = new System.Drawing.Point(116, 46);
            this.memoPrintReportNote.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.memoPrintReportNote.MenuManager = this.BaseFormBarManager;
            this.memoPrintReportNote.Name = "memoPrintReportNote";
            this.memoPrintReportNote.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.memoPrintReportNote.Properties.ShowIcon = false;
            this.memoPrintReportNote.Size = new System.Drawing.Size(396, 20);
            this.memoPrintReportNote.TabIndex = 29;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.rgPrintExplosion);
            this.groupControl2.Location = new System.Drawing.Point(9, 69);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(213, 55);
            this.groupControl2.TabIndex = 23;
            this.groupControl2.Text = "Explosion Level";
            // 
            // rgPrintExplosion
            // 
            this.rgPrintExplosion.EditValue = false;
            this.rgPrintExplosion.Location = new System.Drawing.Point(7, 17);
            this.rgPrintExplosion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rgPrintExplosion.Name = "rgPrintExplosion";
            this.rgPrintExplosion.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Single Level"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Full Level")});
            this.rgPrintExplosion.Size = new System.Drawing.Size(199, 32);
            this.rgPrintExplosion.TabIndex = 0;
            // 
            // tabPageTest
            // 
            this.tabPageTest.Controls.Add(this.txtBuildOneSite);
            this.tabPageTest.Controls.Add(this.txtBuildOne);
            this.tabPageTest.Controls.Add(this.btnBuildOne);
            this.tabPageTest.Controls.Add(this.btnFindBuild);
            this.tabPageTest.Controls.Add(this.txtBuildNumber);
            this.tabPageTest.Name = "tabPageTest";
            this.tabPageTest.PageVisible = false;
            this.tabPageTest.Size = new System.Drawing.Size(533, 239);
            this.tabPageTest.Text = "Test";
            // 
            // txtBuildOneSite
            // 
            this.txtBuildOneSite.EditValue = "Unspecified Site";
            this.txtBuildOneSite.Location = new System.Drawing.Point(210, 36);
            this.txtBuildOneSite.MenuManager = this.BaseFormBarManager;
            this.txtBuildOneSite.Name = "txtBuildOneSite";
            this.txtBuildOneSite.Size = new System.Drawing.Size(100, 20);
            this.txtBuildOneSite.TabIndex = 4;
            // 
            // txtBuildOne
            // 
            this.txtBuildOne.Location = new System.Drawing.Point(8, 36);
            this.txtBuildOne.MenuManager = this.BaseFormBarManager;
            this.txtBuildOne.Name = "txtBuildOne";
            this.txtBuildOne.Size = new System.Drawing.Size(100, 20);
            this.txtBuildOne.TabIndex = 3;
            // 
            // btnBuildOne
            // 
            this.btnBuildOne.Location = new System.Drawing.Point(114, 33);
            this.btnBuildOne.Name = "btnBuildOne";
            this.btnBuildOne.Size = new System.Drawing.Size(75, 23);
            this.btnBuildOne.TabIndex = 2;
            this.btnBuildOne.Text = "Build One";
            this.btnBuildOne.Click += new System.EventHandler(this.btnBuildOne_Click);
            // 
            // btnFindBuild
            // 
            this.btnFindBuild.Location = new System.Drawing.Point(114, 3);
            this.btnFindBuild.Name = "btnFindBuild";
            this.btnFindBuild.Size = new System.Drawing.Size(75, 23);
            this.btnFindBuild.TabIndex = 1;
            this.btnFindBuild.Text = "Find Build";
            this.btnFindBuild.Click += new System.EventHandler(this.btnFindBuild_Click);
            // 
            // txtBuildNumber
            // 
            this.txtBuildNumber.Location = new System.Drawing.Point(8, 6);
            this.txtBuildNumber.MenuManager = this.BaseFormBarManager;
            this.txtBuildNumber.Name = "txtBuildNumber";
            this.txtBuildNumber.Size = new System.Drawing.Size(100, 20);
            this.txtBuildNumber.TabIndex = 0;
            // 
            // chkUseShort
            // 
            this.chkUseShort.Location = new System.Drawing.Point(321, 78);
            this.chkUseShort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkUseShort.Name = "chkUseShort";
            this.chkUseShort.Properties.Caption = "Use Shortage ";
            this.chkUseShort.Size = new System.Drawing.Size(160, 19);
            toolTipTitleItem22.Text = "Use Shortage ";
            toolTipItem18.LeftIndent = 6;
            toolTipItem18.Text = "Check this to use the \"shortage\" column instead of the \"required\" column. This columns is the required minus the on hand (no other columns included)";
            superToolTip17.Items.Add(toolTipTitleItem22);
            superToolTip17.Items.Add(toolTipItem18);
            this.chkUseShort.SuperTip = superToolTip17;
            this.chkUseShort.TabIndex = 42;
            // 
            // MELMELIAMultIssue2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(545, 495);
            this.Controls.Add(this.tabControlAssembly);
            this.Controls.Add(this.dgAssemblyList);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "MELMELIAMultIssue2";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Build Multiple Assemblies";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MELMELIAMultIssue2_FormClosing);
            this.Load += new System.EventHandler(this.MELMELIAMultIssue2_Load);
            this.Controls.SetChildIndex(this.XMLTreeListDisplay, 0);
            this.Controls.SetChildIndex(this.dgAssemblyList, 0);
            this.Controls.SetChildIndex(this.tabControlAssembly, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assyDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMultAssyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssemblyList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radExplosion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSubs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowPending.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoReportNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBuild.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBOMSingle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkBOMFull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAssembly)).EndInit();
            this.tabControlAssembly.ResumeLayout(false);
            this.TabPageBuild.ResumeLayout(false);
            this.TabPageBuild.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePending.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYieldMaster.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBuildDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBuildDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBuildPrint)).EndInit();
            this.grpBuildPrint.ResumeLayout(false);
            this.grpBuildPrint.PerformLayout();
            this.tabPagePrint.ResumeLayout(false);
            this.tabPagePrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkYieldPrintMaster.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYieldPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoPrintReportNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgPrintExplosion.Properties)).EndInit();
            this.tabPageTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildOneSite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuildNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseShort.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource assyDataBindingSource;
        private dtaMultIssueList dsMultAssyList;
        private DevExpress.XtraGrid.GridControl dgAssemblyList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colCOGSAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseCost;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colOnPendingBuild;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyCanBuild;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyToBuild;
        private DevExpress.XtraGrid.Columns.GridColumn colNetAvailable;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyRequired;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkUseSubs;
        private DevExpress.XtraEditors.RadioGroup radExplosion;
        private DevExpress.XtraEditors.SimpleButton btnBuild;
        private DevExpress.XtraEditors.SimpleButton btnRequirements;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.CheckEdit chkAllowPending;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraEditors.MemoExEdit memoReportNote;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkBuild;
        private DevExpress.XtraEditors.CheckEdit chkBOMSingle;
        private DevExpress.XtraEditors.CheckEdit chkBOMFull;
        private DevExpress.XtraEditors.CheckEdit chkYield;
        private DevExpress.XtraTab.XtraTabControl tabControlAssembly;
        private DevExpress.XtraTab.XtraTabPage TabPageBuild;
        private DevExpress.XtraTab.XtraTabPage tabPagePrint;
        private DevExpress.XtraEditors.GroupControl grpBuildPrint;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup rgPrintExplosion;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.MemoExEdit memoPrintReportNote;
        private DevExpress.XtraEditors.SimpleButton btnDisplaySelected;
        private DevExpress.XtraEditors.SimpleButton btnPrintAll;
        private DevExpress.XtraEditors.SimpleButton btnPrintSelected;
        private DevExpress.XtraEditors.DateEdit dateBuildDate;
        private DevExpress.XtraEditors.LabelControl lblBuildDate;
        private DevExpress.XtraEditors.CheckEdit chkYieldPrint;
        private DevExpress.XtraEditors.CheckEdit chkYieldPrintMaster;
        private DevExpress.XtraEditors.CheckEdit chkYieldMaster;
        private DevExpress.XtraTab.XtraTabPage tabPageTest;
        private DevExpress.XtraEditors.SimpleButton btnFindBuild;
        private DevExpress.XtraEditors.TextEdit txtBuildNumber;
        private DevExpress.XtraEditors.TextEdit txtBuildOne;
        private DevExpress.XtraEditors.SimpleButton btnBuildOne;
        private DevExpress.XtraEditors.TextEdit txtBuildOneSite;
        private DevExpress.XtraEditors.ComboBoxEdit comboSite;
        private DevExpress.XtraEditors.LabelControl lblSite;
        private DevExpress.XtraEditors.CheckEdit chkIncludePending;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyShort;
        private DevExpress.XtraEditors.CheckEdit chkUseShort;
    }
}
