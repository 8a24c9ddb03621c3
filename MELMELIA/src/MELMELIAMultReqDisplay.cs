/*
 * Shows requirement, aggregate and result data from the caller in three DevExpress grids on tab
 * pages, and offers reports and grid print previews over that data. InitializeComponent first
 * binds the grids to empty datasets of its own. The constructor then stores the caller's datasets
 * in the same fields, and the Load handler points the grids at them, so the data is in place
 * before the form is shown. Three ParmletGridAdv objects, handed together to the base form, keep
 * each grid's layout and Excel file name. The report menu handlers copy the rows that pass the
 * grids' active filters and open a modal report dialog. The print handlers route every grid
 * through PrintGrid, which adds a shared page header and a footer that holds the two notes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraVerticalGrid;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    /// <summary>
    /// This form shows the requirement, aggregate and result data handed to it by the caller. It
    /// offers filtered reports and grid printing over that data.
    /// </summary>
    public class MELMELIAMultReqDisplay : BaseIIForm
    {
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        /// <summary>
        /// Starts as the designer's empty dataset and is replaced in the constructor by the
        /// caller's requirement data, which the Load handler then binds to dgRequirement.
        /// </summary>
        private DALROTIX.Requirement dsRequirement;
        /// <summary>
        /// Caller's aggregate data after construction; only its RequiredData table is shown and
        /// reported.
        /// </summary>
        private DALROTIX.RequirementAggregate dsAggregate;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        /// <summary>
        /// Master view of dgRequirement, showing MasterData rows; its filter decides which master
        /// rows go into the requirement report.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRequirement;
        private DevExpress.XtraGrid.GridControl dgAggregate;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAggregate;
        private DevExpress.XtraGrid.GridControl dgResult;
        /// <summary>
        /// Main view of dgResult, reading ResultData rows through bsResult; it has no report
        /// handler, only grid printing.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn colReference;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colComment;
        private DevExpress.XtraGrid.Columns.GridColumn colItemID;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable;
        private DevExpress.XtraGrid.Columns.GridColumn colShortage;
        private DevExpress.XtraGrid.Columns.GridColumn colItemID1;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable1;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colLowLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colShortage1;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalQty;
        /// <summary>
        /// Grid on the Requirement tab, with gridViewRequirement as master view and gridViewDetail
        /// as its child level.
        /// </summary>
        private DevExpress.XtraGrid.GridControl dgRequirement;
        private DevExpress.XtraEditors.LabelControl lblLevel;

        private System.ComponentModel.IContainer components;
        private DALROTIX.Quick.MELMELIAParmCommon companyParm;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnPO;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSO;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colBuild;
        private System.Windows.Forms.BindingSource bsResult;
        /// <summary>
        /// Replaced in the constructor by inResult.ResultData; bsResult is repointed at it in the
        /// Load handler.
        /// </summary>
        private DALROTIX.dataResult dsResults;
        /// <summary>
        /// The one printing system that PrintGrid attaches to every link it builds.
        /// </summary>
        private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        /// <summary>
        /// Child level of dgRequirement, filled through the relation MasterDataRequiredData; its
        /// own filter is applied separately to RequiredData rows when the requirement report copies
        /// data.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colItemID2;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable2;
        private DevExpress.XtraGrid.Columns.GridColumn colType1;
        private DevExpress.XtraGrid.Columns.GridColumn colLowLevel1;
        private DevExpress.XtraGrid.Columns.GridColumn colShortage2;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalQty1;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice1;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost1;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderPoint1;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSO1;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnPO1;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber1;
        private DevExpress.XtraGrid.Columns.GridColumn colBuild1;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost2;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice2;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost2;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSO2;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnPO2;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption0011;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption0051;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption0041;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption0031;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption0021;
        /// <summary>
        /// Aggregate column bound to NetBuy, hidden until the user shows it through the grid's
        /// layout.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colNetBuy;
        /// <summary>
        /// Docked at the top and holding the two report buttons and the Print Grid submenu; it is
        /// added to the base form's bar manager in InitializeComponent.
        /// </summary>
        private DevExpress.XtraBars.Bar barReportMenu;
        private DevExpress.XtraBars.BarButtonItem mnuRequirementReport;
        private DevExpress.XtraBars.BarButtonItem mnuAggregateReport;
        private DevExpress.XtraBars.BarSubItem mnuPrintGrid;
        private DevExpress.XtraBars.BarButtonItem mnuPrintRequirement;
        private DevExpress.XtraBars.BarButtonItem mnuPrintAggregate;
        private DevExpress.XtraBars.BarButtonItem mnuPrintResult;
        private DevExpress.XtraGrid.Columns.GridColumn colItemUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colItemUOMBase;
        private DevExpress.XtraGrid.Columns.GridColumn colItemUOM1;
        private DevExpress.XtraGrid.Columns.GridColumn colItemUOMBase1;

        /// <summary>
        /// Set once from the constructor argument; here it only picks the level label text.
        /// </summary>
        bool fullLevel;

        /// <summary>
        /// Kept as a field, while the aggregate and result parmlets live only as constructor
        /// locals; all three are still registered with the base form.
        /// </summary>
        ParmletGridAdv parmReq;

        /// <summary>
        /// inResult and inParm are dereferenced right away through inResult.ResultData and
        /// companyParm.ApplicationParm, so neither may be null. inHelp goes straight to the base
        /// form.
        /// </summary>
        public MELMELIAMultReqDisplay(Requirement inRequire, RequirementAggregate inAggreg, DALROTIXResult inResult, DALROTIX.Quick.MELMELIAParmCommon inParm, bool inLevel, string inHelp)
            : base(inHelp)
        {
            // This must run before the assignments below, because it creates the controls and the
            // designer's empty datasets that those fields then overwrite.
            InitializeComponent();

            dsRequirement = inRequire;
            dsAggregate = inAggreg;
            // Only the ResultData dataset of the result object is kept; the form never touches the
            // rest of inResult.
            dsResults = inResult.ResultData;
            companyParm = inParm;
            fullLevel = inLevel;

            // This label tells the user whether the data was built as full or single level. The
            // form only displays that choice and does not change the data.
            if (fullLevel)
                lblLevel.Text = "Full Level";
            else
                lblLevel.Text = "Single Level";

            // These two are needed only while the constructor configures them and passes them to
            // SetParmlet.
            ParmletGridAdv parmAgg;
            ParmletGridAdv parmRes;
            // Each parmlet stores its grid layout under the name given here. The names must stay
            // distinct and unchanged, or saved layouts are lost or shared between grids. Only the
            // requirement parmlet receives gridViewDetail, so the detail level's layout is handled
            // together with the master grid.
            ParmletGridAdv[] parmlets = new ParmletGridAdv[] {
                parmReq = new ParmletGridAdv("MELMELIAMultReqDisplay", companyParm.ApplicationParm, dgRequirement, this, gridViewDetail),
                parmAgg = new ParmletGridAdv("MELMELIAMultReqDisplayAgg", companyParm.ApplicationParm, dgAggregate, this),
                parmRes = new ParmletGridAdv("MELMELIAMultReqDisplayRes", companyParm.ApplicationParm, dgResult, this)
            };

            // Each grid gets its own export file name, so exports from the three tabs do not share
            // a default name.
            parmReq.ExcelFileName = "BOMRequirement.xls";
            // Printing through the parmlets is switched off because this form prints through its
            // own Report Menu. That path adds page headers and note footers.
            parmReq.CanPrint = false;
            parmRes.ExcelFileName = "BOMResult.xls";
            parmRes.CanPrint = false;
            parmAgg.ExcelFileName = "BOMAggregate.xls";
            parmAgg.CanPrint = false;
            // All three parmlets are created and configured before they are handed to the base
            // form in one call.
            base.SetParmlet(parmlets);
            
            base.EnableActivity = true;
        }
        
        /// <summary>
        /// Releases the designer component container when it exists, then lets the base form
        /// dispose its own controls and bars.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The caller sets these notes. They go to both report dialogs as parameters and into the
        /// footer of every printed grid.
        /// </summary>
        public string ReportNote { get; set; }
        /// <summary>
        /// Both notes are read when a menu item is clicked, not at construction, so the caller may
        /// set them at any time before the user prints. An unset note stays null.
        /// </summary>
        public string YieldNote { get; set; }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The tab control opens on the Aggregate page. The aggregate view sorts
        /// by ItemID ascending. The requirement view prints its expanded details and filter info,
        /// and the menu items' ItemClick events are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.gridViewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemID2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantity2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAvailable2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colType1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLowLevel1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShortage2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOriginalQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAverageCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesPrice1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPreferredVendor1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReorderPoint1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPurchaseDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnSO1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnPO1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colManPartNumber1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBuild1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.dgRequirement = new DevExpress.XtraGrid.GridControl();
			this.dsRequirement = new DALROTIX.Requirement();
			this.gridViewRequirement = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShortage = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAverageCost2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPreferredVendor2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCost2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPurchaseDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnSO2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnPO2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colManPartNumber2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemUOMBase = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.dgAggregate = new DevExpress.XtraGrid.GridControl();
			this.dsAggregate = new DALROTIX.RequirementAggregate();
			this.gridViewAggregate = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemID1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantity1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAvailable1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLowLevel = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShortage1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOriginalQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnPO = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnSO = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBuild = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReorderBuildPoint1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsActive1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption0011 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption0051 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption0041 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption0031 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption0021 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNetBuy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemUOM1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemUOMBase1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.dgResult = new DevExpress.XtraGrid.GridControl();
			this.bsResult = new System.Windows.Forms.BindingSource();
			this.dsResults = new DALROTIX.dataResult();
			this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colReference = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colComment = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lblLevel = new DevExpress.XtraEditors.LabelControl();
			this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem();
			this.barReportMenu = new DevExpress.XtraBars.Bar();
			this.mnuRequirementReport = new DevExpress.XtraBars.BarButtonItem();
			this.mnuAggregateReport = new DevExpress.XtraBars.BarButtonItem();
			this.mnuPrintGrid = new DevExpress.XtraBars.BarSubItem();
			this.mnuPrintRequirement = new DevExpress.XtraBars.BarButtonItem();
			this.mnuPrintAggregate = new DevExpress.XtraBars.BarButtonItem();
			this.mnuPrintResult = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgRequirement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRequirement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewRequirement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgAggregate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAggregate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewAggregate)).BeginInit();
			this.xtraTabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgResult)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsResult)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsResults)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseFormBarManager
			// 
			this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barReportMenu});
			this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuRequirementReport,
            this.mnuAggregateReport,
            this.mnuPrintGrid,
            this.mnuPrintRequirement,
            this.mnuPrintAggregate,
            this.mnuPrintResult});
			this.BaseFormBarManager.MaxItemId = 23;
			// 
			// sbarStatus
			// 
			this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
			this.sbarStatus.OptionsBar.DrawDragBorder = false;
			this.sbarStatus.OptionsBar.UseWholeRow = true;
			// 
			// gridViewDetail
			// 
			this.gridViewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemID2,
            this.colQuantity2,
            this.colDescription2,
            this.colAvailable2,
            this.colType1,
            this.colLowLevel1,
            this.colShortage2,
            this.colOriginalQty1,
            this.colAverageCost1,
            this.colSalesPrice1,
            this.colPreferredVendor1,
            this.colItemCost1,
            this.colReorderPoint1,
            this.colPurchaseDescription1,
            this.colQuantityOnSO1,
            this.colQuantityOnPO1,
            this.colManPartNumber1,
            this.colBuild1});
			this.gridViewDetail.GridControl = this.dgRequirement;
			this.gridViewDetail.Name = "gridViewDetail";
			// 
			// colItemID2
			// 
			this.colItemID2.Caption = "ItemID";
			this.colItemID2.FieldName = "ItemID";
			this.colItemID2.Name = "colItemID2";
			this.colItemID2.Visible = true;
			this.colItemID2.VisibleIndex = 0;
			// 
			// colQuantity2
			// 
			this.colQuantity2.Caption = "Quantity";
			this.colQuantity2.FieldName = "Quantity";
			this.colQuantity2.Name = "colQuantity2";
			this.colQuantity2.Visible = true;
			this.colQuantity2.VisibleIndex = 1;
			// 
			// colDescription2
			// 
			this.colDescription2.Caption = "Description";
			this.colDescription2.FieldName = "Description";
			this.colDescription2.Name = "colDescription2";
			this.colDescription2.Visible = true;
			this.colDescription2.VisibleIndex = 2;
			// 
			// colAvailable2
			// 
			this.colAvailable2.Caption = "Available";
			this.colAvailable2.FieldName = "Available";
			this.colAvailable2.Name = "colAvailable2";
			this.colAvailable2.Visible = true;
			this.colAvailable2.VisibleIndex = 3;
			// 
			// colType1
			// 
			this.colType1.Caption = "Type";
			this.colType1.FieldName = "Type";
			this.colType1.Name = "colType1";
			// 
			// colLowLevel1
			// 
			this.colLowLevel1.Caption = "LowLevel";
			this.colLowLevel1.FieldName = "LowLevel";
			this.colLowLevel1.Name = "colLowLevel1";
			// 
			// colShortage2
			// 
			this.colShortage2.Caption = "Shortage";
			this.colShortage2.FieldName = "Shortage";
			this.colShortage2.Name = "colShortage2";
			// 
			// colOriginalQty1
			// 
			this.colOriginalQty1.Caption = "OriginalQty";
			this.colOriginalQty1.FieldName = "OriginalQty";
			this.colOriginalQty1.Name = "colOriginalQty1";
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
			// colManPartNumber1
			// 
			this.colManPartNumber1.Caption = "ManPartNumber";
			this.colManPartNumber1.FieldName = "ManPartNumber";
			this.colManPartNumber1.Name = "colManPartNumber1";
			// 
			// colBuild1
			// 
			this.colBuild1.Caption = "Build";
			this.colBuild1.FieldName = "Build";
			this.colBuild1.Name = "colBuild1";
			// 
			// dgRequirement
			// 
			this.dgRequirement.DataMember = "MasterData";
			this.dgRequirement.DataSource = this.dsRequirement;
			this.dgRequirement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgRequirement.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			gridLevelNode1.LevelTemplate = this.gridViewDetail;
			gridLevelNode1.RelationName = "MasterDataRequiredData";
			this.dgRequirement.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
			this.dgRequirement.Location = new System.Drawing.Point(0, 0);
			this.dgRequirement.MainView = this.gridViewRequirement;
			this.dgRequirement.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dgRequirement.Name = "dgRequirement";
			this.dgRequirement.Size = new System.Drawing.Size(372, 182);
			this.dgRequirement.TabIndex = 0;
			this.dgRequirement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRequirement,
            this.gridViewDetail});
			// 
			// dsRequirement
			// 
			this.dsRequirement.DataSetName = "Requirement";
			this.dsRequirement.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsRequirement.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridViewRequirement
			// 
			this.gridViewRequirement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemID,
            this.colDescription,
            this.colQuantity,
            this.colAvailable,
            this.colShortage,
            this.colAverageCost2,
            this.colSalesPrice2,
            this.colPreferredVendor2,
            this.colItemCost2,
            this.colReorderBuildPoint,
            this.colPurchaseDescription2,
            this.colQuantityOnSO2,
            this.colQuantityOnPO2,
            this.colIsActive,
            this.colManPartNumber2,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005,
            this.colItemUOM,
            this.colItemUOMBase});
			this.gridViewRequirement.GridControl = this.dgRequirement;
			this.gridViewRequirement.Name = "gridViewRequirement";
			this.gridViewRequirement.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewRequirement.OptionsBehavior.Editable = false;
			this.gridViewRequirement.OptionsLayout.StoreAllOptions = true;
			this.gridViewRequirement.OptionsPrint.ExpandAllDetails = true;
			this.gridViewRequirement.OptionsPrint.PrintDetails = true;
			this.gridViewRequirement.OptionsPrint.PrintFilterInfo = true;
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
			// colAvailable
			// 
			this.colAvailable.Caption = "Available";
			this.colAvailable.FieldName = "Available";
			this.colAvailable.Name = "colAvailable";
			this.colAvailable.Visible = true;
			this.colAvailable.VisibleIndex = 3;
			// 
			// colShortage
			// 
			this.colShortage.Caption = "Shortage";
			this.colShortage.FieldName = "Shortage";
			this.colShortage.Name = "colShortage";
			this.colShortage.Visible = true;
			this.colShortage.VisibleIndex = 4;
			// 
			// colAverageCost2
			// 
			this.colAverageCost2.Caption = "AverageCost";
			this.colAverageCost2.FieldName = "AverageCost";
			this.colAverageCost2.Name = "colAverageCost2";
			// 
			// colSalesPrice2
			// 
			this.colSalesPrice2.Caption = "SalesPrice";
			this.colSalesPrice2.FieldName = "SalesPrice";
			this.colSalesPrice2.Name = "colSalesPrice2";
			// 
			// colPreferredVendor2
			// 
			this.colPreferredVendor2.Caption = "PreferredVendor";
			this.colPreferredVendor2.FieldName = "PreferredVendor";
			this.colPreferredVendor2.Name = "colPreferredVendor2";
			// 
			// colItemCost2
			// 
			this.colItemCost2.Caption = "ItemCost";
			this.colItemCost2.FieldName = "ItemCost";
			this.colItemCost2.Name = "colItemCost2";
			// 
			// colReorderBuildPoint
			// 
			this.colReorderBuildPoint.Caption = "ReorderBuildPoint";
			this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
			this.colReorderBuildPoint.Name = "colReorderBuildPoint";
			// 
			// colPurchaseDescription2
			// 
			this.colPurchaseDescription2.Caption = "PurchaseDescription";
			this.colPurchaseDescription2.FieldName = "PurchaseDescription";
			this.colPurchaseDescription2.Name = "colPurchaseDescription2";
			// 
			// colQuantityOnSO2
			// 
			this.colQuantityOnSO2.Caption = "QuantityOnSO";
			this.colQuantityOnSO2.FieldName = "QuantityOnSO";
			this.colQuantityOnSO2.Name = "colQuantityOnSO2";
			// 
			// colQuantityOnPO2
			// 
			this.colQuantityOnPO2.Caption = "QuantityOnPO";
			this.colQuantityOnPO2.FieldName = "QuantityOnPO";
			this.colQuantityOnPO2.Name = "colQuantityOnPO2";
			// 
			// colIsActive
			// 
			this.colIsActive.Caption = "IsActive";
			this.colIsActive.FieldName = "IsActive";
			this.colIsActive.Name = "colIsActive";
			// 
			// colManPartNumber2
			// 
			this.colManPartNumber2.Caption = "ManPartNumber";
			this.colManPartNumber2.FieldName = "ManPartNumber";
			this.colManPartNumber2.Name = "colManPartNumber2";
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
			// xtraTabControl1
			// 
			this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabControl1.Location = new System.Drawing.Point(7, 60);
			this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage2;
			this.xtraTabControl1.Size = new System.Drawing.Size(377, 208);
			this.xtraTabControl1.TabIndex = 4;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.dgRequirement);
			this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(372, 182);
			this.xtraTabPage1.Text = "Requirement";
			this.xtraTabPage1.Tooltip = "This grid shows you all of the required assemblies and the components for each.";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.dgAggregate);
			this.xtraTabPage2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(372, 182);
			this.xtraTabPage2.Text = "Aggregate";
			this.xtraTabPage2.Tooltip = "This grid shows you all component parts required for all assemblies";
			// 
			// dgAggregate
			// 
			this.dgAggregate.DataMember = "RequiredData";
			this.dgAggregate.DataSource = this.dsAggregate;
			this.dgAggregate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgAggregate.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dgAggregate.Location = new System.Drawing.Point(0, 0);
			this.dgAggregate.MainView = this.gridViewAggregate;
			this.dgAggregate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dgAggregate.Name = "dgAggregate";
			this.dgAggregate.Size = new System.Drawing.Size(372, 182);
			this.dgAggregate.TabIndex = 0;
			this.dgAggregate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAggregate});
			// 
			// dsAggregate
			// 
			this.dsAggregate.DataSetName = "RequirementAggregate";
			this.dsAggregate.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsAggregate.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridViewAggregate
			// 
			this.gridViewAggregate.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemID1,
            this.colQuantity1,
            this.colDescription1,
            this.colAvailable1,
            this.colType,
            this.colLowLevel,
            this.colShortage1,
            this.colOriginalQty,
            this.colSalesPrice,
            this.colQuantityOnPO,
            this.colQuantityOnSO,
            this.colPurchaseDescription,
            this.colItemCost,
            this.colPreferredVendor,
            this.colAverageCost,
            this.colManPartNumber,
            this.colBuild,
            this.colReorderBuildPoint1,
            this.colIsActive1,
            this.colItemOption0011,
            this.colItemOption0051,
            this.colItemOption0041,
            this.colItemOption0031,
            this.colItemOption0021,
            this.colNetBuy,
            this.colItemUOM1,
            this.colItemUOMBase1});
			this.gridViewAggregate.GridControl = this.dgAggregate;
			this.gridViewAggregate.Name = "gridViewAggregate";
			this.gridViewAggregate.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewAggregate.OptionsBehavior.Editable = false;
			this.gridViewAggregate.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemID1, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colItemID1
			// 
			this.colItemID1.Caption = "ItemID";
			this.colItemID1.FieldName = "ItemID";
			this.colItemID1.Name = "colItemID1";
			this.colItemID1.Visible = true;
			this.colItemID1.VisibleIndex = 0;
			// 
			// colQuantity1
			// 
			this.colQuantity1.Caption = "Quantity";
			this.colQuantity1.FieldName = "Quantity";
			this.colQuantity1.Name = "colQuantity1";
			this.colQuantity1.Visible = true;
			this.colQuantity1.VisibleIndex = 1;
			// 
			// colDescription1
			// 
			this.colDescription1.Caption = "Description";
			this.colDescription1.FieldName = "Description";
			this.colDescription1.Name = "colDescription1";
			// 
			// colAvailable1
			// 
			this.colAvailable1.Caption = "Available";
			this.colAvailable1.FieldName = "Available";
			this.colAvailable1.Name = "colAvailable1";
			this.colAvailable1.Visible = true;
			this.colAvailable1.VisibleIndex = 2;
			// 
			// colType
			// 
			this.colType.Caption = "Type";
			this.colType.FieldName = "Type";
			this.colType.Name = "colType";
			this.colType.Visible = true;
			this.colType.VisibleIndex = 3;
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
			this.colShortage1.VisibleIndex = 4;
			// 
			// colOriginalQty
			// 
			this.colOriginalQty.Caption = "OriginalQty";
			this.colOriginalQty.FieldName = "OriginalQty";
			this.colOriginalQty.Name = "colOriginalQty";
			// 
			// colSalesPrice
			// 
			this.colSalesPrice.Caption = "SalesPrice";
			this.colSalesPrice.FieldName = "SalesPrice";
			this.colSalesPrice.Name = "colSalesPrice";
			// 
			// colQuantityOnPO
			// 
			this.colQuantityOnPO.Caption = "QuantityOnPO";
			this.colQuantityOnPO.FieldName = "QuantityOnPO";
			this.colQuantityOnPO.Name = "colQuantityOnPO";
			// 
			// colQuantityOnSO
			// 
			this.colQuantityOnSO.Caption = "QuantityOnSO";
			this.colQuantityOnSO.FieldName = "QuantityOnSO";
			this.colQuantityOnSO.Name = "colQuantityOnSO";
			// 
			// colPurchaseDescription
			// 
			this.colPurchaseDescription.Caption = "PurchaseDescription";
			this.colPurchaseDescription.FieldName = "PurchaseDescription";
			this.colPurchaseDescription.Name = "colPurchaseDescription";
			// 
			// colItemCost
			// 
			this.colItemCost.Caption = "ItemCost";
			this.colItemCost.FieldName = "ItemCost";
			this.colItemCost.Name = "colItemCost";
			// 
			// colPreferredVendor
			// 
			this.colPreferredVendor.Caption = "PreferredVendor";
			this.colPreferredVendor.FieldName = "PreferredVendor";
			this.colPreferredVendor.Name = "colPreferredVendor";
			// 
			// colAverageCost
			// 
			this.colAverageCost.Caption = "AverageCost";
			this.colAverageCost.FieldName = "AverageCost";
			this.colAverageCost.Name = "colAverageCost";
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
			this.colBuild.Visible = true;
			this.colBuild.VisibleIndex = 5;
			// 
			// colReorderBuildPoint1
			// 
			this.colReorderBuildPoint1.Caption = "ReorderBuildPoint";
			this.colReorderBuildPoint1.FieldName = "ReorderBuildPoint";
			this.colReorderBuildPoint1.Name = "colReorderBuildPoint1";
			// 
			// colIsActive1
			// 
			this.colIsActive1.Caption = "IsActive";
			this.colIsActive1.FieldName = "IsActive";
			this.colIsActive1.Name = "colIsActive1";
			// 
			// colItemOption0011
			// 
			this.colItemOption0011.Caption = "ItemOption001";
			this.colItemOption0011.FieldName = "ItemOption001";
			this.colItemOption0011.Name = "colItemOption0011";
			// 
			// colItemOption0051
			// 
			this.colItemOption0051.Caption = "ItemOption005";
			this.colItemOption0051.FieldName = "ItemOption005";
			this.colItemOption0051.Name = "colItemOption0051";
			// 
			// colItemOption0041
			// 
			this.colItemOption0041.Caption = "ItemOption004";
			this.colItemOption0041.FieldName = "ItemOption004";
			this.colItemOption0041.Name = "colItemOption0041";
			// 
			// colItemOption0031
			// 
			this.colItemOption0031.Caption = "ItemOption003";
			this.colItemOption0031.FieldName = "ItemOption003";
			this.colItemOption0031.Name = "colItemOption0031";
			// 
			// colItemOption0021
			// 
			this.colItemOption0021.Caption = "ItemOption002";
			this.colItemOption0021.FieldName = "ItemOption002";
			this.colItemOption0021.Name = "colItemOption0021";
			// 
			// colNetBuy
			// 
			this.colNetBuy.Caption = "Net Buy";
			this.colNetBuy.FieldName = "NetBuy";
			this.colNetBuy.Name = "colNetBuy";
			// 
			// colItemUOM1
			// 
			this.colItemUOM1.FieldName = "ItemUOM";
			this.colItemUOM1.Name = "colItemUOM1";
			// 
			// colItemUOMBase1
			// 
			this.colItemUOMBase1.FieldName = "ItemUOMBase";
			this.colItemUOMBase1.Name = "colItemUOMBase1";
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Controls.Add(this.dgResult);
			this.xtraTabPage3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.xtraTabPage3.Name = "xtraTabPage3";
			this.xtraTabPage3.Size = new System.Drawing.Size(372, 182);
			this.xtraTabPage3.Text = "Result";
			this.xtraTabPage3.Tooltip = "This grid shows the results of the processing";
			// 
			// dgResult
			// 
			this.dgResult.DataSource = this.bsResult;
			this.dgResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgResult.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dgResult.Location = new System.Drawing.Point(0, 0);
			this.dgResult.MainView = this.gridView4;
			this.dgResult.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dgResult.Name = "dgResult";
			this.dgResult.Size = new System.Drawing.Size(372, 182);
			this.dgResult.TabIndex = 0;
			this.dgResult.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
			// 
			// bsResult
			// 
			this.bsResult.DataMember = "ResultData";
			this.bsResult.DataSource = this.dsResults;
			// 
			// dsResults
			// 
			this.dsResults.DataSetName = "dataResult";
			this.dsResults.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridView4
			// 
			this.gridView4.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colReference,
            this.colStatus,
            this.colComment,
            this.colOption001,
            this.colOption002,
            this.colOption003,
            this.colOption005,
            this.colOption004});
			this.gridView4.GridControl = this.dgResult;
			this.gridView4.Name = "gridView4";
			this.gridView4.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView4.OptionsBehavior.Editable = false;
			// 
			// colReference
			// 
			this.colReference.Caption = "Reference";
			this.colReference.FieldName = "Reference";
			this.colReference.Name = "colReference";
			this.colReference.Visible = true;
			this.colReference.VisibleIndex = 0;
			// 
			// colStatus
			// 
			this.colStatus.Caption = "Status";
			this.colStatus.FieldName = "Status";
			this.colStatus.Name = "colStatus";
			this.colStatus.Visible = true;
			this.colStatus.VisibleIndex = 1;
			// 
			// colComment
			// 
			this.colComment.Caption = "Comment";
			this.colComment.FieldName = "Comment";
			this.colComment.Name = "colComment";
			this.colComment.Visible = true;
			this.colComment.VisibleIndex = 2;
			// 
			// colOption001
			// 
			this.colOption001.Caption = "Option001";
			this.colOption001.FieldName = "Option001";
			this.colOption001.Name = "colOption001";
			// 
			// colOption002
			// 
			this.colOption002.Caption = "Option002";
			this.colOption002.FieldName = "Option002";
			this.colOption002.Name = "colOption002";
			// 
			// colOption003
			// 
			this.colOption003.Caption = "Option003";
			this.colOption003.FieldName = "Option003";
			this.colOption003.Name = "colOption003";
			// 
			// colOption005
			// 
			this.colOption005.Caption = "Option005";
			this.colOption005.FieldName = "Option005";
			this.colOption005.Name = "colOption005";
			// 
			// colOption004
			// 
			this.colOption004.Caption = "Option004";
			this.colOption004.FieldName = "Option004";
			this.colOption004.Name = "colOption004";
			// 
			// lblLevel
			// 
			this.lblLevel.Location = new System.Drawing.Point(7, 32);
			this.lblLevel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.lblLevel.Name = "lblLevel";
			this.lblLevel.Size = new System.Drawing.Size(0, 13);
			this.lblLevel.TabIndex = 5;
			// 
			// barReportMenu
			// 
			this.barReportMenu.BarName = "Custom 3";
			this.barReportMenu.DockCol = 0;
			this.barReportMenu.DockRow = 0;
			this.barReportMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barReportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuRequirementReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuAggregateReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPrintGrid)});
			this.barReportMenu.OptionsBar.MultiLine = true;
			this.barReportMenu.OptionsBar.UseWholeRow = true;
			this.barReportMenu.Text = "Report Menu";
			// 
			// mnuRequirementReport
			// 
			this.mnuRequirementReport.Caption = "&Requirement Report";
			this.mnuRequirementReport.Id = 17;
			this.mnuRequirementReport.Name = "mnuRequirementReport";
			this.mnuRequirementReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRequirementReport_ItemClick);
			// 
			// mnuAggregateReport
			// 
			this.mnuAggregateReport.Caption = "&Aggregate Report";
			this.mnuAggregateReport.Id = 18;
			this.mnuAggregateReport.Name = "mnuAggregateReport";
			this.mnuAggregateReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuAggregateReport_ItemClick);
			// 
			// mnuPrintGrid
			// 
			this.mnuPrintGrid.Caption = "Print Grid";
			this.mnuPrintGrid.Id = 19;
			this.mnuPrintGrid.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPrintRequirement),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPrintAggregate),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPrintResult)});
			this.mnuPrintGrid.Name = "mnuPrintGrid";
			// 
			// mnuPrintRequirement
			// 
			this.mnuPrintRequirement.Caption = "Print Requirement";
			this.mnuPrintRequirement.Id = 20;
			this.mnuPrintRequirement.Name = "mnuPrintRequirement";
			this.mnuPrintRequirement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPrintRequirement_ItemClick);
			// 
			// mnuPrintAggregate
			// 
			this.mnuPrintAggregate.Caption = "Print Aggregate";
			this.mnuPrintAggregate.Id = 21;
			this.mnuPrintAggregate.Name = "mnuPrintAggregate";
			this.mnuPrintAggregate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPrintAggregate_ItemClick);
			// 
			// mnuPrintResult
			// 
			this.mnuPrintResult.Caption = "Print Result";
			this.mnuPrintResult.Id = 22;
			this.mnuPrintResult.Name = "mnuPrintResult";
			this.mnuPrintResult.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuPrintResult_ItemClick);
			// 
			// MELMELIAMultReqDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(391, 299);
			this.Controls.Add(this.lblLevel);
			this.Controls.Add(this.xtraTabControl1);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "MELMELIAMultReqDisplay";
			this.helpBaseForm.SetShowHelp(this, true);
			this.Text = "Requirements Display";
			this.Load += new System.EventHandler(this.MELMELIAMultReqDisplay_Load);
			this.Controls.SetChildIndex(this.xtraTabControl1, 0);
			this.Controls.SetChildIndex(this.lblLevel, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgRequirement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsRequirement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewRequirement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgAggregate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAggregate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewAggregate)).EndInit();
			this.xtraTabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsResult)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsResults)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Wired to the form's Load event, so it runs once, after the constructor has stored the
        /// caller's datasets.
        /// </summary>
        private void MELMELIAMultReqDisplay_Load(object sender, EventArgs e)
        {
            // The designer bound the grids to datasets it created itself, and the constructor then
            // replaced those fields. These lines rebind each grid to the data passed in. The
            // requirement grid binds to MasterData, and its detail level relies on the relation
            // named MasterDataRequiredData existing in that dataset.
            dgAggregate.DataSource = dsAggregate;
            // Only the data source changes here. The binding source keeps its designer DataMember
            // "ResultData", so the result dataset must contain a table of that name.
            bsResult.DataSource = dsResults;
            dgRequirement.DataSource = dsRequirement;
        }

        /// <summary>
        /// Builds a requirement dataset that matches what the user sees and opens the report dialog
        /// with three report layouts over it. A filter counts as active only when it has an
        /// expression and is enabled. For example, a filter the user has switched off in the filter
        /// panel still leaves the data unfiltered.
        /// </summary>
        private void mnuRequirementReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // An empty dataset is created here, but it is used only when a filter applies. With no
            // active filter it is replaced by the form's own dataset, so the report then reads the
            // live data rather than a copy.
            Requirement reqTemp = new Requirement();

            // Check for a filter on the main grid and on the details grid
            if ((this.gridViewRequirement.ActiveFilter.IsEmpty
                || !this.gridViewRequirement.ActiveFilterEnabled)
                && (this.gridViewDetail.ActiveFilter.IsEmpty
                || !this.gridViewDetail.ActiveFilterEnabled))
            {
                // Pass through straight
                reqTemp = this.dsRequirement;
            }
            else
            {
                // copy select rows
                Requirement.MasterDataRow[] masterRows =
                    new Requirement.MasterDataRow[this.gridViewRequirement.DataRowCount];
                // Row handles 0 to DataRowCount minus one cover only the rows left after
                // filtering, in the grid's current sort order. With 10 master rows and a filter
                // that keeps 3, the array has 3 entries and handles 0, 1 and 2 are read.
                for (int i = 0; i < masterRows.Length; i++)
                    masterRows[i] = (Requirement.MasterDataRow)this.gridViewRequirement.GetDataRow(i);

                // Master rows are imported first, so each detail row imported afterwards can find
                // its parent in the copied MasterData table.
                foreach (DataRow row in masterRows)
                    reqTemp.MasterData.ImportRow(row);

                // Detail rows are filtered on their own, with the detail view's filter. When only
                // one of the two grids is filtered, the other grid's expression is empty, and
                // DataTable.Select with an empty expression returns every row of that table.
                Requirement.RequiredDataRow[] detailRows =
                   (Requirement.RequiredDataRow[])
                   this.dsRequirement.RequiredData.Select(this.gridViewDetail.ActiveFilter.Expression);

                // The detail rows come from the full RequiredData table, not from the filtered
                // grid, so they are not limited to the master rows copied above.
                foreach (DataRow row in detailRows)
                {
                    // A detail row that ImportRow rejects is skipped, and the report goes on with
                    // the rows that did import.
                    try
                    {
                        reqTemp.RequiredData.ImportRow(row);
                    }
                    catch
                    {
                    }
                }
            }

            // Add report with details
            using (rptRequirements reportRequirement = new rptRequirements())
            using (rptRequirementBreak reportBreak = new rptRequirementBreak())
            using (rptOrderAssembly reportAssembly = new rptOrderAssembly())
            using (DALROTIXReportExpress excelReportMaster = 
                new DALROTIXReportExpress(DALROTIX.Quick.MELMELIAParmCommon.PrefixOrder,
                    DALROTIX.Quick.MELMELIAParmCommon.RepNameOrderRequirements,
                    companyParm,
                    reportRequirement))
            using (DALROTIXReportExpress excelReportBreak =
                new DALROTIXReportExpress(DALROTIX.Quick.MELMELIAParmCommon.PrefixOrder,
                    DALROTIX.Quick.MELMELIAParmCommon.RepNameOrderBreak,
                    companyParm,
                    reportBreak))
            using (DALROTIXReportExpress excelReportAssembly =
                new DALROTIXReportExpress(DALROTIX.Quick.MELMELIAParmCommon.PrefixOrder,
                    DALROTIX.Quick.MELMELIAParmCommon.RepNameOrderAssembly,
                    companyParm,
                    reportAssembly))
            using (DALROTIXReportEdit form =
                new DALROTIXReportEdit(DALROTIX.Quick.MELMELIAParmCommon.PrefixOrder,
                    enReportPrint.CreateSpreadsheet,
                    reqTemp,
                    companyParm,
                    excelReportMaster,
                    excelReportBreak,
                    excelReportAssembly))
            {
                // Both report actions pass the same two parameters under the same keys. Adding the
                // same key twice to a Dictionary throws an exception.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // ReportNote and YieldNote may be null when the caller never set them; Dictionary
                // accepts null values, so the parameters are still passed.
                parameters.Add(DALROTIX.Quick.MELMELIAParmCommon.ParameterReportNote, ReportNote);
                parameters.Add(DALROTIX.Quick.MELMELIAParmCommon.ParameterYield, YieldNote);

                // The parameters are set before ShowDialog, so the dialog has them when it opens.
                form.SetParameters(parameters);

                // The dialog is modal. All report objects in the using block stay alive until it
                // closes and are disposed afterwards.
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Same flow as the requirement report but simpler. The aggregate grid has no detail level,
        /// so only its main view's filter is checked and one report layout is offered.
        /// </summary>
        private void mnuAggregateReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Stays empty and unused when no filter is active, because it is then replaced by the
            // form's own dataset.
            RequirementAggregate reqTemp = new RequirementAggregate();

            // Check for a filter on the main grid
            if (this.gridViewAggregate.ActiveFilter.IsEmpty
                || !this.gridViewAggregate.ActiveFilterEnabled)
            {
                // This passes the form's dataset itself, so the report sees every row in the
                // aggregate table.
                reqTemp = this.dsAggregate;
            }
            else
            {
                // copy select rows
                RequirementAggregate.RequiredDataRow[] masterRows =
                    new RequirementAggregate.RequiredDataRow[this.gridViewAggregate.DataRowCount];
                // As in the requirement report, DataRowCount and GetDataRow read only the visible,
                // filtered rows in display order. An aggregate of 50 items filtered down to 4
                // gives a copy of 4 rows.
                for (int i = 0; i < masterRows.Length; i++)
                    masterRows[i] = (RequirementAggregate.RequiredDataRow)this.gridViewAggregate.GetDataRow(i);

                // The copy holds only the rows that match the aggregate grid's active filter. The
                // report then shows what the user sees.
                foreach (DataRow row in masterRows)
                    reqTemp.RequiredData.ImportRow(row);
            }

            // Add report with details
            using (rptOrderAggregate reportAggregate = new rptOrderAggregate())
            using (DALROTIXReportExpress excelReportAggregate =
                new DALROTIXReportExpress(DALROTIX.Quick.MELMELIAParmCommon.PrefixAggregate,
                    DALROTIX.Quick.MELMELIAParmCommon.RepNameAggregate,
                    companyParm,
                    reportAggregate))
            using (DALROTIXReportEdit form =
                new DALROTIXReportEdit(DALROTIX.Quick.MELMELIAParmCommon.PrefixAggregate,
                    enReportPrint.CreateSpreadsheet,
                    reqTemp,
                    companyParm,
                    excelReportAggregate))
            {
                // The aggregate report receives the same note and yield parameters as the
                // requirement report, so both print matching notes.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add(DALROTIX.Quick.MELMELIAParmCommon.ParameterReportNote, ReportNote);
                parameters.Add(DALROTIX.Quick.MELMELIAParmCommon.ParameterYield, YieldNote);

                // The aggregate dialog receives the parameters before it is shown.
                form.SetParameters(parameters);

                // Modal, like the requirement report. The report objects are disposed when the
                // dialog closes.
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Prints the whole requirement grid control. Because the master view prints details and
        /// expands them all, each master row is followed by its detail rows.
        /// </summary>
        private void mnuPrintRequirement_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The caption passed here becomes the centre header on each page.
            PrintGrid(dgRequirement, "Requirements");
        }

        /// <summary>
        /// Builds a new printable link over the given grid control each time it is called and opens
        /// its preview. The grid prints as it is currently shown, so its filter, sort and visible
        /// columns apply to the printout.
        /// </summary>
        private void PrintGrid(DevExpress.XtraGrid.GridControl inGrid, string middleColumn)
        {
            // Printing string
            string middleContent = "[Date Printed]";
            // Text in square brackets is an XtraPrinting page-info placeholder that is filled in
            // at print time. The date and page number therefore follow each printed page.
            string rightContent = "Page: [Page #]";

            DevExpress.XtraPrinting.PrintableComponentLink report = new DevExpress.XtraPrinting.PrintableComponentLink();
            // The link prints the grid control as a whole, so the control's main view and its
            // print options decide what appears.
            report.Component = inGrid;
            report.CustomPaperSize = new System.Drawing.Size(0, 0);
            // Every grid prints through the form's single printing system, so one preview at a
            // time uses it.
            report.PrintingSystem = this.printingSystem1;
            // Smart splitting lets XtraPrinting choose where to break content that is wider than
            // the page.
            report.VerticalContentSplitting = DevExpress.XtraPrinting.VerticalContentSplitting.Smart;

            // Holds the header text shown at the top of each printed page.
            DevExpress.XtraPrinting.PageHeaderArea ha = new DevExpress.XtraPrinting.PageHeaderArea();
            // Header content is placed left, centre and right in this order. The grid's title
            // comes from middleColumn and lands in the centre.
            ha.Content.AddRange(new string[] { middleContent, middleColumn, rightContent });

            // The footer holds only the two caller notes.
            DevExpress.XtraPrinting.PageFooterArea fa = new DevExpress.XtraPrinting.PageFooterArea();
            // The report note is added before the yield note, so it takes the first footer
            // position.
            fa.Content.Add(ReportNote);
            fa.Content.Add(YieldNote);
            // Header and footer are joined here and attached to the link in one assignment.
            DevExpress.XtraPrinting.PageHeaderFooter phfReqH = new DevExpress.XtraPrinting.PageHeaderFooter(ha, fa);

            report.PageHeaderFooter = phfReqH;
            // Only a preview is shown. Printing or exporting is left to the user in that dialog.
            report.ShowPreviewDialog();
        }

        private void mnuPrintAggregate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The aggregate grid prints under the centre header "Aggregate", with the same date,
            // page number and notes as the other grids.
            PrintGrid(dgAggregate, "Aggregate");
        }

        private void mnuPrintResult_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The result grid goes through the same PrintGrid path, with "Results" as the centre
            // header.
            PrintGrid(dgResult, "Results");
        }
    }
}
