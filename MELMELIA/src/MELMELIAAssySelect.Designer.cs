#pragma warning disable 1591

namespace DALROTIX
{
    partial class MELMELIAAssySelect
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
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            this.dgAssembly = new DevExpress.XtraGrid.GridControl();
            this.bsAssembly = new System.Windows.Forms.BindingSource(this.components);
            this.dsAssembly = new DALROTIX.Quick.DALROTIXQuickItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncomeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCOGSAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssetAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitOfMeasure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AssyBar = new DevExpress.XtraBars.Bar();
            this.mnuRefreshList = new DevExpress.XtraBars.BarButtonItem();
            this.btnProcessAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcessSelected = new DevExpress.XtraEditors.SimpleButton();
            this.chkSkipCanBuild = new DevExpress.XtraEditors.CheckEdit();
            this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chkFull = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssembly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssembly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAssembly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSkipCanBuild.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFull.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.AssyBar});
            this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuRefreshList});
            this.BaseFormBarManager.MaxItemId = 17;
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // dgAssembly
            // 
            this.dgAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgAssembly.DataSource = this.bsAssembly;
            this.dgAssembly.EmbeddedNavigator.Name = "";
            this.dgAssembly.Location = new System.Drawing.Point(0, 29);
            this.dgAssembly.MainView = this.gridView1;
            this.dgAssembly.Name = "dgAssembly";
            this.dgAssembly.Size = new System.Drawing.Size(441, 303);
            this.dgAssembly.TabIndex = 4;
            this.dgAssembly.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // bsAssembly
            // 
            this.bsAssembly.DataMember = "ItemData";
            this.bsAssembly.DataSource = this.dsAssembly;
            // 
            // dsAssembly
            // 
            this.dsAssembly.DataSetName = "DALROTIXQuickItem";
            this.dsAssembly.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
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
            this.colSalesTaxCode,
            this.colPreferredVendor,
            this.colParent,
            this.colName,
            this.colIsActive,
            this.colReorderBuildPoint,
            this.colPurchaseCost,
            this.colAverageCost,
            this.colQuantityOnHand,
            this.colQuantityOnOrder,
            this.colQuantityOnSalesOrder,
            this.colSalesPrice,
            this.colManPartNumber,
            this.colUnitOfMeasure,
            this.colItemCost,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005});
            this.gridView1.GridControl = this.dgAssembly;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            // 
            // colFullName
            // 
            this.colFullName.Caption = "ID";
            this.colFullName.FieldName = "FullName";
            this.colFullName.Name = "colFullName";
            this.colFullName.Visible = true;
            this.colFullName.VisibleIndex = 0;
            // 
            // colSalesDescription
            // 
            this.colSalesDescription.Caption = "Sales Description";
            this.colSalesDescription.FieldName = "SalesDescription";
            this.colSalesDescription.Name = "colSalesDescription";
            this.colSalesDescription.Visible = true;
            this.colSalesDescription.VisibleIndex = 1;
            // 
            // colPurchaseDescription
            // 
            this.colPurchaseDescription.Caption = "Purchase Description";
            this.colPurchaseDescription.FieldName = "PurchaseDescription";
            this.colPurchaseDescription.Name = "colPurchaseDescription";
            // 
            // colIncomeAccount
            // 
            this.colIncomeAccount.Caption = "Income Account";
            this.colIncomeAccount.FieldName = "IncomeAccount";
            this.colIncomeAccount.Name = "colIncomeAccount";
            // 
            // colCOGSAccount
            // 
            this.colCOGSAccount.Caption = "COGS Account";
            this.colCOGSAccount.FieldName = "COGSAccount";
            this.colCOGSAccount.Name = "colCOGSAccount";
            // 
            // colAssetAccount
            // 
            this.colAssetAccount.Caption = "Asset Account";
            this.colAssetAccount.FieldName = "AssetAccount";
            this.colAssetAccount.Name = "colAssetAccount";
            // 
            // colSalesTaxCode
            // 
            this.colSalesTaxCode.Caption = "Sales Tax Code";
            this.colSalesTaxCode.FieldName = "SalesTaxCode";
            this.colSalesTaxCode.Name = "colSalesTaxCode";
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.Caption = "Preferred Vendor";
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
            // 
            // colParent
            // 
            this.colParent.Caption = "Parent";
            this.colParent.FieldName = "Parent";
            this.colParent.Name = "colParent";
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "Is Active";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.Visible = true;
            this.colIsActive.VisibleIndex = 2;
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.Caption = "Reorder/Build Point";
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colPurchaseCost
            // 
            this.colPurchaseCost.Caption = "Purchase Cost";
            this.colPurchaseCost.FieldName = "PurchaseCost";
            this.colPurchaseCost.Name = "colPurchaseCost";
            // 
            // colAverageCost
            // 
            this.colAverageCost.Caption = "Average Cost";
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.Caption = "Qty On Hand";
            this.colQuantityOnHand.FieldName = "QuantityOnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            // 
            // colQuantityOnOrder
            // 
            this.colQuantityOnOrder.Caption = "Qty On Order";
            this.colQuantityOnOrder.FieldName = "QuantityOnOrder";
            this.colQuantityOnOrder.Name = "colQuantityOnOrder";
            // 
            // colQuantityOnSalesOrder
            // 
            this.colQuantityOnSalesOrder.Caption = "Qty On Sales Order";
            this.colQuantityOnSalesOrder.FieldName = "QuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "Sales Price";
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            // 
            // colManPartNumber
            // 
            this.colManPartNumber.Caption = "ManPartNumber";
            this.colManPartNumber.FieldName = "ManPartNumber";
            this.colManPartNumber.Name = "colManPartNumber";
            // 
            // colUnitOfMeasure
            // 
            this.colUnitOfMeasure.Caption = "UnitOfMeasure";
            this.colUnitOfMeasure.FieldName = "UnitOfMeasure";
            this.colUnitOfMeasure.Name = "colUnitOfMeasure";
            // 
            // colItemCost
            // 
            this.colItemCost.Caption = "ItemCost";
            this.colItemCost.FieldName = "ItemCost";
            this.colItemCost.Name = "colItemCost";
            // 
            // colItemOption001
            // 
            this.colItemOption001.Caption = "ItemOption001";
            this.colItemOption001.FieldName = "ItemOption001";
            this.colItemOption001.Name = "colItemOption001";
            // 
            // colItemOption002
            // 
            this.colItemOption002.Caption = "ItemOption002";
            this.colItemOption002.FieldName = "ItemOption002";
            this.colItemOption002.Name = "colItemOption002";
            // 
            // colItemOption003
            // 
            this.colItemOption003.Caption = "ItemOption003";
            this.colItemOption003.FieldName = "ItemOption003";
            this.colItemOption003.Name = "colItemOption003";
            // 
            // colItemOption004
            // 
            this.colItemOption004.Caption = "ItemOption004";
            this.colItemOption004.FieldName = "ItemOption004";
            this.colItemOption004.Name = "colItemOption004";
            // 
            // colItemOption005
            // 
            this.colItemOption005.Caption = "ItemOption005";
            this.colItemOption005.FieldName = "ItemOption005";
            this.colItemOption005.Name = "colItemOption005";
            // 
            // AssyBar
            // 
            this.AssyBar.BarName = "AssyBar";
            this.AssyBar.DockCol = 0;
            this.AssyBar.DockRow = 0;
            this.AssyBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.AssyBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRefreshList)});
            this.AssyBar.OptionsBar.AllowRename = true;
            this.AssyBar.Text = "AssyBar";
            // 
            // mnuRefreshList
            // 
            this.mnuRefreshList.Caption = "Refresh List ";
            this.mnuRefreshList.Id = 16;
            this.mnuRefreshList.Name = "mnuRefreshList";
            this.mnuRefreshList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRefreshList_ItemClick);
            // 
            // btnProcessAll
            // 
            this.btnProcessAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProcessAll.Location = new System.Drawing.Point(5, 22);
            this.btnProcessAll.Name = "btnProcessAll";
            this.btnProcessAll.Size = new System.Drawing.Size(142, 23);
            this.btnProcessAll.TabIndex = 5;
            this.btnProcessAll.Text = "Process All";
            this.btnProcessAll.ToolTip = "Process all of the assemblies that show in the grid";
            this.btnProcessAll.Click += new System.EventHandler(this.btnProcessAll_Click);
            // 
            // btnProcessSelected
            // 
            this.btnProcessSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProcessSelected.Location = new System.Drawing.Point(148, 22);
            this.btnProcessSelected.Name = "btnProcessSelected";
            this.btnProcessSelected.Size = new System.Drawing.Size(142, 23);
            this.btnProcessSelected.TabIndex = 7;
            this.btnProcessSelected.Text = "Process Selected";
            this.btnProcessSelected.ToolTip = "Process the items in the grid that are selected";
            this.btnProcessSelected.Click += new System.EventHandler(this.btnProcessSelected_Click);
            // 
            // chkSkipCanBuild
            // 
            this.chkSkipCanBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSkipCanBuild.Location = new System.Drawing.Point(297, 26);
            this.chkSkipCanBuild.Name = "chkSkipCanBuild";
            this.chkSkipCanBuild.Properties.Caption = "Skip \"Can Build\"";
            this.chkSkipCanBuild.Size = new System.Drawing.Size(120, 19);
            this.chkSkipCanBuild.TabIndex = 8;
            this.chkSkipCanBuild.ToolTip = "If you check this the \"Can Build\" column will not be calculated, and the program will run faster";
            // 
            // btnPrintSelected
            // 
            this.btnPrintSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintSelected.Location = new System.Drawing.Point(148, 23);
            this.btnPrintSelected.Name = "btnPrintSelected";
            this.btnPrintSelected.Size = new System.Drawing.Size(142, 23);
            toolTipTitleItem3.Text = "Print BOM - Selected";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Print a BOM for just those assemblies that you have selected from the list";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem4);
            this.btnPrintSelected.SuperTip = superToolTip2;
            this.btnPrintSelected.TabIndex = 10;
            this.btnPrintSelected.Text = "Print Selected";
            this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintAll.Location = new System.Drawing.Point(5, 23);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(142, 23);
            toolTipTitleItem4.Text = "Print BOM - All";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Print a BOM report for all assemblies that show in the list above";
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem5);
            this.btnPrintAll.SuperTip = superToolTip3;
            this.btnPrintAll.TabIndex = 9;
            this.btnPrintAll.Text = "Print All";
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControl1.Controls.Add(this.btnProcessSelected);
            this.groupControl1.Controls.Add(this.chkSkipCanBuild);
            this.groupControl1.Controls.Add(this.btnProcessAll);
            this.groupControl1.Location = new System.Drawing.Point(12, 338);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(417, 51);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.Text = "Processing";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupControl2.Controls.Add(this.chkFull);
            this.groupControl2.Controls.Add(this.btnPrintAll);
            this.groupControl2.Controls.Add(this.btnPrintSelected);
            this.groupControl2.Location = new System.Drawing.Point(12, 395);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(417, 51);
            this.groupControl2.TabIndex = 12;
            this.groupControl2.Text = "Printing";
            // 
            // chkFull
            // 
            this.chkFull.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFull.Location = new System.Drawing.Point(297, 21);
            this.chkFull.Name = "chkFull";
            this.chkFull.Properties.Caption = "Full Level";
            this.chkFull.Size = new System.Drawing.Size(115, 19);
            toolTipTitleItem5.Text = "Full Level";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "If you check this the printed report will include a full level explosion of each" +
                " BOM";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem6);
            this.chkFull.SuperTip = superToolTip4;
            this.chkFull.TabIndex = 11;
            // 
            // MELMELIAAssySelect
            // 
            this.ClientSize = new System.Drawing.Size(441, 478);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.dgAssembly);
            this.Name = "MELMELIAAssySelect";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Assembly Select";
            this.Load += new System.EventHandler(this.MELMELIAAssySelect_Load);
            this.Controls.SetChildIndex(this.dgAssembly, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.groupControl2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAssembly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSkipCanBuild.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkFull.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl dgAssembly;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private Quick.DALROTIXQuickItem dsAssembly;
        private System.Windows.Forms.BindingSource bsAssembly;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colCOGSAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colAssetAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colParent;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseCost;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraBars.Bar AssyBar;
        private DevExpress.XtraBars.BarButtonItem mnuRefreshList;
        private DevExpress.XtraEditors.SimpleButton btnProcessAll;
        private DevExpress.XtraEditors.SimpleButton btnProcessSelected;
        private DevExpress.XtraEditors.CheckEdit chkSkipCanBuild;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasure;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraEditors.SimpleButton btnPrintSelected;
        private DevExpress.XtraEditors.SimpleButton btnPrintAll;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chkFull;
    }
}
#pragma warning restore 1591
