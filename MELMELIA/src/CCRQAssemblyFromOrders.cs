/*
 * Shows a Requirement dataset's MasterData rows as assembly items in a grid, with each row
 * expanding through the "MasterDataRequiredData" relation to its detail rows. Explosion level,
 * quantity basis and sub-assembly use are set on the form, and Process All or Process Selected
 * then feeds the chosen grid rows one at a time into mProcess. Each item found is exploded into
 * one DALROTIXAssy shared with a first MELMELIAExplosion, and each outcome is posted to a result
 * log. After the loop, a MELMELIAMultReqDisplay opens over the first explosion's master and
 * aggregate data. Editing a master-row cell recomputes that row's Shortage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DALROTIX;

namespace DALROTIX
{
    public class CCRQAssemblyFromOrders : BaseIIForm
    {
        private DevExpress.XtraGrid.Columns.GridColumn colItemID;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn colItemID1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Designer creates an instance here, but the constructor swaps in the caller's dataset, so
        /// processing reads the caller's rows.
        /// </summary>
        private DALROTIX.Requirement dsRequiredOrders;
        private DevExpress.XtraGrid.GridControl dgRequiredOrders;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.RadioGroup radExplosion;
        private DevExpress.XtraEditors.SimpleButton btnExit;
        private DevExpress.XtraEditors.SimpleButton btnProcessSelected;
        private DevExpress.XtraEditors.SimpleButton btnProcessAll;
        private DALROTIX.Quick.MELMELIAParmCommon companyParm;
        /// <summary>
        /// Rebuilt at the start of each processItems run; mProcess posts one entry per processed
        /// row into it.
        /// </summary>
        private DALROTIXResult results;
        /// <summary>
        /// New for each run and shared by firstExplosion and every per-item explosion created in
        /// mProcess.
        /// </summary>
        private DALROTIXAssy dsAssy;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.RadioGroup radQuantity;
        private DevExpress.XtraEditors.CheckEdit chkUseSubs;
        private DevExpress.XtraGrid.Columns.GridColumn colItemID2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity2;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable;
        private DevExpress.XtraGrid.Columns.GridColumn colShortage;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSO;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnPO;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colItemID3;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity3;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription3;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable1;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colLowLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colShortage1;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice1;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderPoint1;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSO1;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnPO1;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colBuild;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colItemUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colItemUOMBase;
        /// <summary>
        /// Set true at the start of each run and passed as the first argument of every Explode
        /// call; nothing shown sets it false.
        /// </summary>
        private bool reset;

        /// <summary>
        /// Must call InitializeComponent first, because the lines after it replace the designer's
        /// dataset and grid binding with the caller's data.
        /// </summary>
        public CCRQAssemblyFromOrders(DALROTIX.Quick.MELMELIAParmCommon inParm, DALROTIX.Requirement inRequirementData,
            string inHelp): base(inHelp)
        {
            this.InitializeComponent();

            this.companyParm = inParm;
            this.dsRequiredOrders = inRequirementData;
            // Rebinds the grid, because InitializeComponent bound it to the designer's own dataset
            // instance.
            this.dgRequiredOrders.DataSource = this.dsRequiredOrders.MasterData;

            // Registers a grid parmlet keyed by the form name, giving the base form access to
            // dgRequiredOrders.
            ParmletGridAdv parm = new ParmletGridAdv("CCRQAssemblyFromOrders",
                this.companyParm.ApplicationParm, this.dgRequiredOrders, this);
            this.SetParmlet(new ParmletWindow[] { parm });
            this.EnableActivity = true;
            this.InfoMessage = new string[] {
                "With this form you can select the Inventory Assembly items that ",
                "will be included in the requirements listings. You can select a ",
                "full level explosion (which expands any sub assemblies) or a ",
                "single level explosion (which treats sub assemblies as end items). ",
                "You also can choose the value to use, either the original quantity ",
                "or just the shortage value. You can edit the quantity value if you ",
                "want to change what is submitted to the requirements calculation." };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: gridView1 is the editable, multi-select master view, and gridViewDetail
        /// shows the related rows. radExplosion holds false (Single) at index 0 and true (Full) at
        /// index 1. radQuantity holds true (Quantity) at index 0 and false (Shortage) at index 1.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DALROTIX.CCRQAssemblyFromOrders));
            this.gridViewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemID3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailable1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLowLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShortage1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderPoint1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSO1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnPO1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dgRequiredOrders = new DevExpress.XtraGrid.GridControl();
            this.dsRequiredOrders = new DALROTIX.Requirement();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemID2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShortage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnPO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.chkUseSubs = new DevExpress.XtraEditors.CheckEdit();
            this.radExplosion = new DevExpress.XtraEditors.RadioGroup();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcessSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcessAll = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.radQuantity = new DevExpress.XtraEditors.RadioGroup();
            this.colItemUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemUOMBase = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRequiredOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRequiredOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSubs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radExplosion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radQuantity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus.OptionsBar
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // gridViewDetail
            // 
            this.gridViewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemID3,
            this.colQuantity3,
            this.colDescription3,
            this.colAvailable1,
            this.colType,
            this.colLowLevel,
            this.colShortage1,
            this.colOriginalQty,
            this.colAverageCost1,
            this.colSalesPrice1,
            this.colPreferredVendor1,
            this.colItemCost1,
            this.colReorderPoint1,
            this.colPurchaseDescription1,
            this.colQuantityOnSO1,
            this.colQuantityOnPO1,
            this.colManPartNumber,
            this.colBuild});
            this.gridViewDetail.GridControl = this.dgRequiredOrders;
            this.gridViewDetail.Name = "gridViewDetail";
            // 
            // colItemID3
            // 
            this.colItemID3.Caption = "ItemID";
            this.colItemID3.FieldName = "ItemID";
            this.colItemID3.Name = "colItemID3";
            this.colItemID3.Visible = true;
            this.colItemID3.VisibleIndex = 0;
            // 
            // colQuantity3
            // 
            this.colQuantity3.Caption = "Quantity";
            this.colQuantity3.FieldName = "Quantity";
            this.colQuantity3.Name = "colQuantity3";
            this.colQuantity3.Visible = true;
            this.colQuantity3.VisibleIndex = 1;
            // 
            // colDescription3
            // 
            this.colDescription3.Caption = "Description";
            this.colDescription3.FieldName = "Description";
            this.colDescription3.Name = "colDescription3";
            this.colDescription3.Visible = true;
            this.colDescription3.VisibleIndex = 2;
            // 
            // colAvailable1
            // 
            this.colAvailable1.Caption = "Available";
            this.colAvailable1.FieldName = "Available";
            this.colAvailable1.Name = "colAvailable1";
            this.colAvailable1.Visible = true;
            this.colAvailable1.VisibleIndex = 3;
            // 
            // colType
            // 
            this.colType.Caption = "Type";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 4;
            // 
            // colLowLevel
            // 
            this.colLowLevel.Caption = "LowLevel";
            this.colLowLevel.FieldName = "LowLevel";
            this.colLowLevel.Name = "colLowLevel";
            // 
            // colShortage1
            // 
            this.colShortage1.Caption = "Shortage";
            this.colShortage1.FieldName = "Shortage";
            this.colShortage1.Name = "colShortage1";
            this.colShortage1.Visible = true;
            this.colShortage1.VisibleIndex = 5;
            // 
            // colOriginalQty
            // 
            this.colOriginalQty.Caption = "OriginalQty";
            this.colOriginalQty.FieldName = "OriginalQty";
            this.colOriginalQty.Name = "colOriginalQty";
            this.colOriginalQty.Visible = true;
            this.colOriginalQty.VisibleIndex = 6;
            // 
            // colAverageCost1
            // 
            this.colAverageCost1.Caption = "AverageCost";
            this.colAverageCost1.FieldName = "AverageCost";
            this.colAverageCost1.Name = "colAverageCost1";
            // 
            // colSalesPrice1
            // 
            this.colSalesPrice1.Caption = "SalesPrice";
            this.colSalesPrice1.FieldName = "SalesPrice";
            this.colSalesPrice1.Name = "colSalesPrice1";
            // 
            // colPreferredVendor1
            // 
            this.colPreferredVendor1.Caption = "PreferredVendor";
            this.colPreferredVendor1.FieldName = "PreferredVendor";
            this.colPreferredVendor1.Name = "colPreferredVendor1";
            // 
            // colItemCost1
            // 
            this.colItemCost1.Caption = "ItemCost";
            this.colItemCost1.FieldName = "ItemCost";
            this.colItemCost1.Name = "colItemCost1";
            // 
            // colReorderPoint1
            // 
            this.colReorderPoint1.Caption = "ReorderPoint";
            this.colReorderPoint1.FieldName = "ReorderPoint";
            this.colReorderPoint1.Name = "colReorderPoint1";
            // 
            // colPurchaseDescription1
            // 
            this.colPurchaseDescription1.Caption = "PurchaseDescription";
            this.colPurchaseDescription1.FieldName = "PurchaseDescription";
            this.colPurchaseDescription1.Name = "colPurchaseDescription1";
            // 
            // colQuantityOnSO1
            // 
            this.colQuantityOnSO1.Caption = "QuantityOnSO";
            this.colQuantityOnSO1.FieldName = "QuantityOnSO";
            this.colQuantityOnSO1.Name = "colQuantityOnSO1";
            // 
            // colQuantityOnPO1
            // 
            this.colQuantityOnPO1.Caption = "QuantityOnPO";
            this.colQuantityOnPO1.FieldName = "QuantityOnPO";
            this.colQuantityOnPO1.Name = "colQuantityOnPO1";
            // 
            // colManPartNumber
            // 
            this.colManPartNumber.Caption = "ManPartNumber";
            this.colManPartNumber.FieldName = "ManPartNumber";
            this.colManPartNumber.Name = "colManPartNumber";
            // 
            // colBuild
            // 
            this.colBuild.Caption = "Build";
            this.colBuild.FieldName = "Build";
            this.colBuild.Name = "colBuild";
            // 
            // dgRequiredOrders
            // 
            this.dgRequiredOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgRequiredOrders.DataSource = this.dsRequiredOrders.MasterData;
            gridLevelNode1.LevelTemplate = this.gridViewDetail;
            gridLevelNode1.RelationName = "MasterDataRequiredData";
            this.dgRequiredOrders.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.dgRequiredOrders.Location = new System.Drawing.Point(8, 144);
            this.dgRequiredOrders.MainView = this.gridView1;
            this.dgRequiredOrders.Name = "dgRequiredOrders";
            this.dgRequiredOrders.Size = new System.Drawing.Size(458, 213);
            this.dgRequiredOrders.TabIndex = 4;
            this.dgRequiredOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1,
            this.gridViewDetail});
            // 
            // dsRequiredOrders
            // 
            this.dsRequiredOrders.DataSetName = "Requirement";
            this.dsRequiredOrders.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsRequiredOrders.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemID2,
            this.colDescription2,
            this.colQuantity2,
            this.colAvailable,
            this.colShortage,
            this.colAverageCost,
            this.colSalesPrice,
            this.colPreferredVendor,
            this.colItemCost,
            this.colReorderPoint,
            this.colPurchaseDescription,
            this.colQuantityOnSO,
            this.colQuantityOnPO,
            this.colReorderBuildPoint,
            this.colIsActive,
            this.colManPartNumber1,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005,
            this.colItemUOM,
            this.colItemUOMBase});
            this.gridView1.GridControl = this.dgRequiredOrders;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // colItemID2
            // 
            this.colItemID2.Caption = "ItemID";
            this.colItemID2.FieldName = "ItemID";
            this.colItemID2.Name = "colItemID2";
            this.colItemID2.Visible = true;
            this.colItemID2.VisibleIndex = 0;
            // 
            // colDescription2
            // 
            this.colDescription2.Caption = "Description";
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            // 
            // colQuantity2
            // 
            this.colQuantity2.Caption = "Quantity";
            this.colQuantity2.FieldName = "Quantity";
            this.colQuantity2.Name = "colQuantity2";
            this.colQuantity2.Visible = true;
            this.colQuantity2.VisibleIndex = 1;
            // 
            // colAvailable
            // 
            this.colAvailable.Caption = "Available";
            this.colAvailable.FieldName = "Available";
            this.colAvailable.Name = "colAvailable";
            this.colAvailable.Visible = true;
            this.colAvailable.VisibleIndex = 2;
            // 
            // colShortage
            // 
            this.colShortage.Caption = "Shortage";
            this.colShortage.FieldName = "Shortage";
            this.colShortage.Name = "colShortage";
            this.colShortage.Visible = true;
            this.colShortage.VisibleIndex = 3;
            // 
            // colAverageCost
            // 
            this.colAverageCost.Caption = "AverageCost";
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "SalesPrice";
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.Caption = "PreferredVendor";
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
            // 
            // colItemCost
            // 
            this.colItemCost.Caption = "ItemCost";
            this.colItemCost.FieldName = "ItemCost";
            this.colItemCost.Name = "colItemCost";
            // 
            // colReorderPoint
            // 
            this.colReorderPoint.Caption = "ReorderPoint";
            this.colReorderPoint.FieldName = "ReorderPoint";
            this.colReorderPoint.Name = "colReorderPoint";
            // 
            // colPurchaseDescription
            // 
            this.colPurchaseDescription.Caption = "PurchaseDescription";
            this.colPurchaseDescription.FieldName = "PurchaseDescription";
            this.colPurchaseDescription.Name = "colPurchaseDescription";
            // 
            // colQuantityOnSO
            // 
            this.colQuantityOnSO.Caption = "QuantityOnSO";
            this.colQuantityOnSO.FieldName = "QuantityOnSO";
            this.colQuantityOnSO.Name = "colQuantityOnSO";
            // 
            // colQuantityOnPO
            // 
            this.colQuantityOnPO.Caption = "QuantityOnPO";
            this.colQuantityOnPO.FieldName = "QuantityOnPO";
            this.colQuantityOnPO.Name = "colQuantityOnPO";
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.Caption = "ReorderBuildPoint";
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // colManPartNumber1
            // 
            this.colManPartNumber1.Caption = "ManPartNumber";
            this.colManPartNumber1.FieldName = "ManPartNumber";
            this.colManPartNumber1.Name = "colManPartNumber1";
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
            // colItemID
            // 
            this.colItemID.Caption = "ItemID";
            this.colItemID.FieldName = "ItemID";
            this.colItemID.Name = "colItemID";
            this.colItemID.Visible = true;
            this.colItemID.VisibleIndex = 0;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Quantity";
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            // 
            // colItemID1
            // 
            this.colItemID1.Caption = "ItemID";
            this.colItemID1.FieldName = "ItemID";
            this.colItemID1.Name = "colItemID1";
            this.colItemID1.Visible = true;
            this.colItemID1.VisibleIndex = 0;
            // 
            // colDescription1
            // 
            this.colDescription1.Caption = "Description";
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            this.colDescription1.Visible = true;
            this.colDescription1.VisibleIndex = 1;
            // 
            // colQuantity1
            // 
            this.colQuantity1.Caption = "Quantity";
            this.colQuantity1.FieldName = "Quantity";
            this.colQuantity1.Name = "colQuantity1";
            this.colQuantity1.Visible = true;
            this.colQuantity1.VisibleIndex = 2;
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.chkUseSubs);
            this.groupControl3.Controls.Add(this.radExplosion);
            this.groupControl3.Location = new System.Drawing.Point(328, 8);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(136, 112);
            this.groupControl3.TabIndex = 22;
            this.groupControl3.Text = "Explosion Level";
            // 
            // chkUseSubs
            // 
            this.chkUseSubs.Location = new System.Drawing.Point(5, 86);
            this.chkUseSubs.Name = "chkUseSubs";
            this.chkUseSubs.Properties.Caption = "Use SubAssembly";
            this.chkUseSubs.Size = new System.Drawing.Size(127, 21);
            superToolTip1.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            toolTipTitleItem1.Text = "SubAssembly Balances";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = ((string)(resources.GetObject("toolTipItem1.Text")));
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.chkUseSubs.SuperTip = superToolTip1;
            this.chkUseSubs.TabIndex = 2;
            // 
            // radExplosion
            // 
            this.radExplosion.EditValue = false;
            this.radExplosion.Location = new System.Drawing.Point(8, 24);
            this.radExplosion.Name = "radExplosion";
            this.radExplosion.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Single Level"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Full Level")});
            this.radExplosion.Size = new System.Drawing.Size(120, 56);
            this.radExplosion.TabIndex = 0;
            this.radExplosion.ToolTip = "Select the type of \"explosion\" to use - full level will expand sub assemblies";
            this.radExplosion.SelectedIndexChanged += new System.EventHandler(this.radExplosion_SelectedIndexChanged);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(16, 88);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(128, 32);
            this.btnExit.TabIndex = 25;
            this.btnExit.Text = "Exit";
            this.btnExit.ToolTip = "Exit this program";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnProcessSelected
            // 
            this.btnProcessSelected.Location = new System.Drawing.Point(16, 48);
            this.btnProcessSelected.Name = "btnProcessSelected";
            this.btnProcessSelected.Size = new System.Drawing.Size(128, 32);
            this.btnProcessSelected.TabIndex = 24;
            this.btnProcessSelected.Text = "Process Selected";
            this.btnProcessSelected.ToolTip = "Generate Requirements for only those items that are selected";
            this.btnProcessSelected.Click += new System.EventHandler(this.btnProcessSelected_Click);
            // 
            // btnProcessAll
            // 
            this.btnProcessAll.Location = new System.Drawing.Point(16, 8);
            this.btnProcessAll.Name = "btnProcessAll";
            this.btnProcessAll.Size = new System.Drawing.Size(128, 32);
            this.btnProcessAll.TabIndex = 23;
            this.btnProcessAll.Text = "Process All";
            this.btnProcessAll.ToolTip = "Generate Requirements for ALL of the items shown";
            this.btnProcessAll.Click += new System.EventHandler(this.btnProcessAll_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.radQuantity);
            this.groupControl1.Location = new System.Drawing.Point(168, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(136, 88);
            this.groupControl1.TabIndex = 26;
            this.groupControl1.Text = "Quantity";
            // 
            // radQuantity
            // 
            this.radQuantity.EditValue = true;
            this.radQuantity.Location = new System.Drawing.Point(8, 24);
            this.radQuantity.Name = "radQuantity";
            this.radQuantity.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Quantity"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Shortage")});
            this.radQuantity.Size = new System.Drawing.Size(120, 56);
            this.radQuantity.TabIndex = 0;
            this.radQuantity.ToolTip = "Select which value to use as the basis of the calculations";
            // 
            // colItemUOM
            // 
            this.colItemUOM.FieldName = "ItemUOM";
            this.colItemUOM.Name = "colItemUOM";
            // 
            // colItemUOMBase
            // 
            this.colItemUOMBase.FieldName = "ItemUOMBase";
            this.colItemUOMBase.Name = "colItemUOMBase";
            // 
            // CCRQAssemblyFromOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(472, 396);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnProcessSelected);
            this.Controls.Add(this.btnProcessAll);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.dgRequiredOrders);
            this.Controls.Add(this.groupControl1);
            this.Name = "CCRQAssemblyFromOrders";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Assemblies from Orders";
            this.Load += new System.EventHandler(this.CCRQMultRequirement_Load);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.dgRequiredOrders, 0);
            this.Controls.SetChildIndex(this.groupControl3, 0);
            this.Controls.SetChildIndex(this.btnProcessAll, 0);
            this.Controls.SetChildIndex(this.btnProcessSelected, 0);
            this.Controls.SetChildIndex(this.btnExit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRequiredOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRequiredOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSubs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radExplosion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radQuantity.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// true makes processItems walk every row of the main view.
        /// </summary>
        private void btnProcessAll_Click(object sender, System.EventArgs e)
        {
            this.processItems(true);
        }

        /// <summary>
        /// false limits processItems to the rows currently selected in the main view.
        /// </summary>
        private void btnProcessSelected_Click(object sender, System.EventArgs e)
        {
            this.processItems(false);
        }

        /// <summary>
        /// Runs one requirements pass. It builds a new result log and assembly dataset, creates the
        /// first explosion that later explosions attach to, sends each chosen row through mProcess,
        /// and then opens the display form.
        /// </summary>
        private void processItems(bool all)
        {
            bool fullLevel;
            // Starts true once per run and is passed by reference to each Explode call, so any
            // change Explode makes carries over to later rows.
            bool startup = true;
            this.reset = true;

            base.StatusWait("Processing...");

            this.results = new DALROTIXResult("Requirements Results", "MultRequire",
                this.companyParm.ApplicationParm);

            // Index 0 is "Single Level"; any other index counts as full-level explosion.
            if (this.radExplosion.SelectedIndex == 0)
            {
                fullLevel = false;
            }
            else
            {
                fullLevel = true;
            }

            this.dsAssy = new DALROTIXAssy();

            MELMELIAExplosion firstExplosion = new MELMELIAExplosion(this.companyParm, dsAssy);
            firstExplosion.UseSubAssembly = this.chkUseSubs.Checked;

            // Set once per run, before any per-row item lookups happen in mProcess.
            DALROTIX.Quick.Item.SetCustomFieldDefinitions(this.companyParm);

            // Rows come from the master view (gridView1), so edited quantities and recomputed
            // shortages are what get processed.
            DevExpress.XtraGrid.Views.Grid.GridView workingView =
                (DevExpress.XtraGrid.Views.Grid.GridView)
                this.dgRequiredOrders.MainView;


            if (all)
            { 
                // The progress bar is sized to the row count, and mProcess steps it once per row,
                // including rows it skips.
                base.ProgBarStart(workingView.RowCount);
                for (int pos = 0; pos < workingView.RowCount; pos++)
                {
                    this.mProcess(firstExplosion, workingView.GetDataRow(pos), fullLevel, ref startup);
                }
            }
            else
            {
                // GetSelectedRows returns row handles. If nothing is selected, no row is
                // processed, but the display form still opens.
                base.ProgBarStart(workingView.GetSelectedRows().Length);
                foreach (int i in workingView.GetSelectedRows())
                {
                    this.mProcess(firstExplosion, workingView.GetDataRow(i), fullLevel, ref startup);
                }
            }

            base.ProgBarEnd();
            base.StatusMessage("Completed processing");

            // Receives data accumulated in firstExplosion across all processed rows, not only the
            // last one.
            MELMELIAMultReqDisplay requirement = new
                MELMELIAMultReqDisplay(firstExplosion.MasterData, firstExplosion.AggregateData, this.results,
                this.companyParm, fullLevel, this.helpBaseForm.HelpNamespace);
            requirement.Show();
        }

        /// <summary>
        /// Handles one master row. It picks the quantity to pass, skips rows with nothing to build,
        /// looks up the item as an assembly, and explodes it into the shared dataset.
        /// </summary>
        private void mProcess(MELMELIAExplosion firstExplosion, DataRow inworkingRow,
           bool  fullLevel, ref bool startup)
        {
            // Steps the progress bar before any early return, so skipped rows still advance it.
            this.ProgBarStep();

            Requirement.MasterDataRow workingRow = (Requirement.MasterDataRow)
                inworkingRow;

            DALROTIX.Quick.Assembly workingItem = new DALROTIX.Quick.Assembly(
                this.companyParm.ApplicationParm.CurrentSession);
            workingItem.UseSubAssembly = this.chkUseSubs.Checked;
            
            string ItemID = workingRow.ItemID;

            double passQuantity;
            if (this.radQuantity.SelectedIndex == 0)
            {
                passQuantity = workingRow.Quantity;
            }
            else
            {
                // Shortage is stored as a negative number (see gridView1_CellValueChanged), so it
                // is negated. For example, quantity 10 with 4 available gives a shortage of -6,
                // which passes 6.
                passQuantity = -1.0 * workingRow.Shortage;
            }
            // if no passQuantity then no results
            if (passQuantity <= 0)
            {
                // Skipped rows are logged at Critical level with a Success status, not as errors.
                this.results.Post(ENLogRequest.Critical, ItemID, enResultStatus.Success,
                    "Quantity is zero, item skipped");
                return;
            }
            
           // Looks up the assembly by exact ItemID, together with a DALROTIXGuidCustom filter.
           if (workingItem.Find(new DALROTIX.Quick.Filter[] {
                    new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.Equal, ItemID),
                    new DALROTIX.Quick.Filter(new DALROTIXGuidCustom()) }))
           {
               // Each found item gets its own explosion, linked to firstExplosion and writing into
               // the same dsAssy.
               MELMELIAExplosion explosion = new MELMELIAExplosion(workingItem,
                  firstExplosion, this.dsAssy);
               explosion.UseSubAssembly = this.chkUseSubs.Checked;
               explosion.Explode(this.reset, passQuantity, fullLevel, ref startup);
               this.results.Post(ENLogRequest.Critical, ItemID, enResultStatus.Success,
                   "This item was processed");
           }
           else
           {
               // Missing items are logged only at Trace level, with a NotFound status.
               this.results.Post(ENLogRequest.Trace, ItemID, enResultStatus.NotFound,
                   "This item was not found");
           }
        }

        /// <summary>
        /// The designer sets radExplosion to index 0, so this switches it to Full Level. That
        /// change raises SelectedIndexChanged, which enables chkUseSubs. The checkbox default comes
        /// from the company setting.
        /// </summary>
        private void CCRQMultRequirement_Load(object sender, System.EventArgs e)
        {
            this.radExplosion.SelectedIndex = 1;
            this.chkUseSubs.Checked = this.companyParm.UseAvailableSubAssembly.Enabled;
        }

        /// <summary>
        /// Recomputes the focused row's Shortage as available minus quantity when stock falls
        /// short, and 0 otherwise. For example, quantity 10 with 4 available gives -6, while
        /// quantity 3 with 4 available gives 0. The handler's own Shortage write fires this event
        /// again, but the recomputed value then matches, so the inequality check stops the loop.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView workingView = this.gridView1;

            DevExpress.XtraGrid.Columns.GridColumn colQuantity = 
                workingView.Columns["Quantity"];
            DevExpress.XtraGrid.Columns.GridColumn colAvailable =
                workingView.Columns["Available"];
            DevExpress.XtraGrid.Columns.GridColumn colShortage =
                workingView.Columns["Shortage"];

            // Each cast expects the cell to hold a double.
            double quantity = (double)workingView.GetRowCellValue(
                workingView.FocusedRowHandle, colQuantity);
            double available = (double)workingView.GetRowCellValue(
                workingView.FocusedRowHandle, colAvailable);
            double shortage = (double)workingView.GetRowCellValue(
                workingView.FocusedRowHandle, colShortage);

            double calcShortage = 0d;
            if (available < quantity)
            {
                calcShortage = available - quantity;
            }

            if (calcShortage != shortage )
            {
                workingView.SetRowCellValue(workingView.FocusedRowHandle,
                    colShortage,  calcShortage);
            }
        }

        /// <summary>
        /// Disables the sub-assembly checkbox for single-level explosion. This does not change its
        /// Checked value, and processItems and mProcess still read that value.
        /// </summary>
        private void radExplosion_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.radExplosion.SelectedIndex == 0)
            {
                this.chkUseSubs.Enabled = false;
            }
            else
            {
                this.chkUseSubs.Enabled = true;
            }
        }
    }
}
