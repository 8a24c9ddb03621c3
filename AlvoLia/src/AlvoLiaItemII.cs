/*
 * Shows the rows of a shared item dataset in a multi-select grid and turns them into label print
 * jobs. The public constructor binds the grid to the dataset it is given and subscribes
 * ItemRefreshing, so later refreshes rebind the grid. FormClosing removes that subscription.
 * Either print button calls printItems, which walks the grid rows or only the selected ones. For
 * each row, ProcessRows adds copies of the item row to a fresh dataset, with the count taken from
 * the typed quantity or from quantity on hand. If any rows were gathered, they go to a report
 * editing dialog along with six report wrappers, and the layout current when the dialog closes is
 * saved in the company parameters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Helpers;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.BandedGrid;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// Holds the shared item data only by reference: dsItem and companyItemData are replaced on
    /// each refresh, while dsPickBar belongs to the current print run.
    /// </summary>
    public class AlvoLiaItemII : DALROTIX.BaseIIForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// Its EditValue is one of the strings "Selected" or "OnHand", and both ProcessRows and
        /// rgQuantity_SelectedIndexChanged compare against those exact strings.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgQuantity;
        /// <summary>
        /// Starts at "1", so a freshly opened form prints one label per item in Selected mode.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtQuantity;
        /// <summary>
        /// Bound to dvItemView; printItems reads rows back through its main view, so the rows
        /// printed follow the view rather than the underlying table order.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridItems;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasure;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraEditors.SimpleButton btnPrintAll;
        private DevExpress.XtraEditors.SimpleButton btnPrintSelected;
        /// <summary>
        /// The instance created in InitializeComponent is replaced by companyItemData.Data on the
        /// first refresh in the constructor, and again on every later refresh.
        /// </summary>
        private DALROTIXQuickItem dsItem;
        /// <summary>
        /// Hidden until a print run starts, and hidden again by the finally block in printItems.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        /// <summary>
        /// Taken from inParm.CurrentSession and used to build an Item in ItemRefreshing.
        /// </summary>
        private DALROTIX.Quick.Session productSession;
        /// <summary>
        /// Supplies the application parameters for the grid parmlet, the report wrappers, and the
        /// stored default label layout that printItems saves back.
        /// </summary>
        private AlvoLiaParmCommon companyParm;
        /// <summary>
        /// Rebuilt on every refresh over dsItem.ItemData and set as the grid's data source.
        /// </summary>
        private System.Data.DataView dvItemView;
        /// <summary>
        /// Label rows gathered for one print; printItems creates a new one at its start, and
        /// ProcessRows fills it.
        /// </summary>
        private DALROTIXQuickItem dsPickBar;
        /// <summary>
        /// Set by ItemRefreshing through an "as" cast, so it is null if the event data is some
        /// other type; the constructor subscribes through it right after the first refresh.
        /// </summary>
        private DALROTIXDatasetItem companyItemData; 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases, so the base form releases its own resources.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.rgQuantity = new DevExpress.XtraEditors.RadioGroup();
            this.txtQuantity = new DevExpress.XtraEditors.TextEdit();
            this.gridItems = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.cbIsActive = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitOfMeasure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
            this.dsItem = new DALROTIX.Quick.DALROTIXQuickItem();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus.OptionsBar
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.rgQuantity);
            this.groupControl1.Controls.Add(this.txtQuantity);
            this.groupControl1.Location = new System.Drawing.Point(17, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(253, 70);
            this.groupControl1.TabIndex = 14;
            this.groupControl1.Text = "Quantity";
            // 
            // rgQuantity
            // 
            this.rgQuantity.EditValue = "Selected";
            this.rgQuantity.Location = new System.Drawing.Point(7, 21);
            this.rgQuantity.Name = "rgQuantity";
            this.rgQuantity.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Selected", "Enter #"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("OnHand", "On Hand")});
            this.rgQuantity.Size = new System.Drawing.Size(83, 42);
            toolTipTitleItem1.Text = "Quantity of Labels";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Enter the number of labels to print for each item, or print a label for the Quanti" +
                "ty On Hand";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.rgQuantity.SuperTip = superToolTip1;
            this.rgQuantity.TabIndex = 9;
            this.rgQuantity.SelectedIndexChanged += new System.EventHandler(this.rgQuantity_SelectedIndexChanged);
            // 
            // txtQuantity
            // 
            this.txtQuantity.EditValue = "1";
            this.txtQuantity.Location = new System.Drawing.Point(107, 21);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtQuantity.Size = new System.Drawing.Size(120, 20);
            toolTipTitleItem2.Text = "Label Quantity";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Enter the number of labels to print for each item";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.txtQuantity.SuperTip = superToolTip2;
            this.txtQuantity.TabIndex = 8;
            // 
            // gridItems
            // 
            this.gridItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridItems.Location = new System.Drawing.Point(17, 105);
            this.gridItems.MainView = this.gridView1;
            this.gridItems.Name = "gridItems";
            this.gridItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cbIsActive});
            this.gridItems.Size = new System.Drawing.Size(462, 226);
            this.gridItems.TabIndex = 11;
            this.gridItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFullName,
            this.colType,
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
            this.colQuantityOnHand,
            this.colQuantityOnOrder,
            this.colQuantityOnSalesOrder,
            this.colSalesPrice,
            this.colManPartNumber,
            this.colUnitOfMeasure,
            this.colItemCost,
            this.colAverageCost,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005});
            this.gridView1.GridControl = this.gridItems;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colFullName
            // 
            this.colFullName.Caption = "ID";
            this.colFullName.FieldName = "FullName";
            this.colFullName.Name = "colFullName";
            this.colFullName.Visible = true;
            this.colFullName.VisibleIndex = 0;
            // 
            // colType
            // 
            this.colType.Caption = "Type";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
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
            this.colIsActive.ColumnEdit = this.cbIsActive;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // cbIsActive
            // 
            this.cbIsActive.AutoHeight = false;
            this.cbIsActive.Name = "cbIsActive";
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.Caption = "Reorder/Build Point";
            this.colReorderBuildPoint.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.Caption = "Quantity On Hand";
            this.colQuantityOnHand.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantityOnHand.FieldName = "QuantityOnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            this.colQuantityOnHand.Visible = true;
            this.colQuantityOnHand.VisibleIndex = 2;
            // 
            // colQuantityOnOrder
            // 
            this.colQuantityOnOrder.Caption = "Quantity On Order";
            this.colQuantityOnOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantityOnOrder.FieldName = "QuantityOnOrder";
            this.colQuantityOnOrder.Name = "colQuantityOnOrder";
            // 
            // colQuantityOnSalesOrder
            // 
            this.colQuantityOnSalesOrder.Caption = "Quantity On Sales Order";
            this.colQuantityOnSalesOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantityOnSalesOrder.FieldName = "QuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "Sales Price";
            this.colSalesPrice.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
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
            // colAverageCost
            // 
            this.colAverageCost.Caption = "AverageCost";
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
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
            // btnPrintAll
            // 
            this.btnPrintAll.Location = new System.Drawing.Point(290, 12);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(80, 20);
            toolTipTitleItem3.Text = "Print All";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Print labels for all items that are displayed in the list below";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnPrintAll.SuperTip = superToolTip3;
            this.btnPrintAll.TabIndex = 13;
            this.btnPrintAll.Text = "Print All";
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // btnPrintSelected
            // 
            this.btnPrintSelected.Location = new System.Drawing.Point(290, 40);
            this.btnPrintSelected.Name = "btnPrintSelected";
            this.btnPrintSelected.Size = new System.Drawing.Size(80, 20);
            toolTipTitleItem4.Text = "Print Selected";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Print labels for those items that you have selected in the list below";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnPrintSelected.SuperTip = superToolTip4;
            this.btnPrintSelected.TabIndex = 12;
            this.btnPrintSelected.Text = "Print Selected";
            this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
            // 
            // dsItem
            // 
            this.dsItem.DataSetName = "DALROTIXQuickItem";
            this.dsItem.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(290, 66);
            this.progressBarControl1.MenuManager = this.BaseFormBarManager;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(189, 18);
            this.progressBarControl1.TabIndex = 29;
            this.progressBarControl1.Visible = false;
            // 
            // AlvoLiaItemII
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(496, 364);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.gridItems);
            this.Controls.Add(this.btnPrintAll);
            this.Controls.Add(this.btnPrintSelected);
            this.Name = "AlvoLiaItemII";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Item Labels";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlvoLiaItemII_FormClosing);
            this.Load += new System.EventHandler(this.AlvoLiaItemII_Load);
            this.Controls.SetChildIndex(this.btnPrintSelected, 0);
            this.Controls.SetChildIndex(this.btnPrintAll, 0);
            this.Controls.SetChildIndex(this.gridItems, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.progressBarControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbIsActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #region Constructor and Dispose
        /// <summary>
        /// Kept for the designer. Callers use the public constructor, which supplies the session
        /// and item data.
        /// </summary>
        private AlvoLiaItemII()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the private constructor so the controls exist before the parmlet and the data
        /// binding touch them.
        /// </summary>
        public AlvoLiaItemII(AlvoLiaParmCommon inParm, DALROTIXDatasetItem inItemData) : this()
        {
            productSession = inParm.CurrentSession;
            companyParm = inParm;
            // The parmlet is given the application parameters and gridItems, and it is registered
            // below as the only parmlet for this form.
            ParmletGridAdv myResizer = new ParmletGridAdv("AlvoLiaItem", companyParm.ApplicationParm, gridItems, this);

            this.SetParmlet(new ParmletWindow[] { myResizer });

            //
            // This next line will subscribe all the data that is refreshed
            //
            ItemRefreshing(new DALROTIXDatasetEventArgs(inItemData));  
            // The subscription is made on the dataset that ItemRefreshing has just stored, so that
            // call must come first; swapping these two lines would call SubscribeEvent on a null
            // field.
            companyItemData.SubscribeEvent(new DALROTIXDatasetEventHandler(ItemRefreshing));
        }
        #endregion

        /// <summary>
        /// Handles dataset refresh events and also the first load from the constructor. It
        /// publishes the new data to the static master dataset and to MasterOrderManage, then
        /// rebinds the grid to a new DataView over the new ItemData table.
        /// </summary>
        protected void ItemRefreshing(DALROTIXDatasetEventArgs e)
        {
            //
            // New data for the item dataset, saved as master item data
            //
            companyItemData = e.Data as DALROTIXDatasetItem;
            // Both the static master dataset and MasterOrderManage.ItemData are replaced on every
            // refresh, not just this form's copy.
            DALROTIXDatasetItem.MasterDataSet = companyItemData;

            //
            // Save the item data in the header
            //
            MasterOrderManage.ItemData = companyItemData;

            //
            // Now show the loading records indicator
            //
            StatusMainWait("Loading records...");
            // The outer finally closes the wait indicator even when loading fails and the error
            // dialog has been shown.
            try
            {
                // The inner catch only reports the error; companyItemData and the two global
                // copies set above keep the new data even if binding the grid fails.
                try
                {

                    DALROTIX.Quick.Item product = new DALROTIX.Quick.Item(productSession);

                    //
                    //	Let's load all my datasets now
                    //
                    dsItem					= companyItemData.Data;

                    //
                    //	We will need to use these borrowed datasets
                    //	and build a view each from the borrowed dataset
                    //
                    dvItemView = new System.Data.DataView(dsItem.ItemData);

                    //
                    // Now bind them to the controls
                    //
                    gridItems.DataSource = dvItemView;
                }
                catch (Exception ex)
                {
                // The error dialog is modal, so the wait indicator stays up until it is dismissed,
                // and then the finally block closes it.
                using (DALROTIXError error = new DALROTIXError(ex))
                    {
                        error.ShowDialog();
                    }
                }
            }
            finally
            {
    			//
	    		// Close the loading records indicator
		    	//
                StatusMainClose();
            }
        }

        #endregion

        /// <summary>
        /// Attached to Load in InitializeComponent; binding and subscription are done in the
        /// constructor, so there is nothing here.
        /// </summary>
        private void AlvoLiaItemII_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The all flag chooses between every row of the grid view and only the selected rows. Each
        /// row goes through ProcessRows into dsPickBar, and the report editor opens only when at
        /// least one label row was collected.
        /// </summary>
        private void printItems(bool all)
        {
            // A new dataset on every run keeps labels from an earlier print out of this one.
            dsPickBar               = new DALROTIXQuickItem();

            try
            {
                // The cast relies on MainView being a GridView, which InitializeComponent sets to
                // gridView1.
                DevExpress.XtraGrid.Views.Grid.GridView myView  = (DevExpress.XtraGrid.Views.Grid.GridView)gridItems.MainView;
                
                // With Step 1 and Minimum 0, each ProcessRows call moves the bar one row; for 40
                // selected rows, Maximum is 40 and each row adds 2.5 percent.
                progressBarControl1.Properties.Step             = 1;
                progressBarControl1.Properties.PercentView     = true;
                progressBarControl1.Properties.Minimum          = 0;
                progressBarControl1.Visible                     = true;
                if (all == true)
                {
                    //
                    //    Let user know something is going on
                    //
                    progressBarControl1.Properties.Maximum = myView.RowCount;
                    progressBarControl1.Visible            = true;

                    //
                    //  Run through all records
                    //
                    for (int i = 0; i < myView.RowCount; i++)
                    {
                        // GetDataRow takes a row handle; the loop index serves as the handle, from
                        // 0 to RowCount - 1.
                        ProcessRows(myView.GetDataRow(i));
                    }
                }
                else
                {
                    //
                    //    Let user know something is going on
                    //
                    progressBarControl1.Properties.Maximum = myView.SelectedRowsCount;
                    progressBarControl1.Visible            = true;

                    // This depends on OptionsSelection.MultiSelect, set in InitializeComponent.
                    // Maximum was set to SelectedRowsCount, so the bar tracks the selection size.
                    foreach (int row in myView.GetSelectedRows())
                    {
                        // GetSelectedRows returns row handles, which are passed straight to
                        // GetDataRow.
                        ProcessRows(myView.GetDataRow(row));
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception thrown inside ProcessRows outside its quantity read, such as from
                // ImportRow or the confirmation box, ends the whole run here.
                using (DALROTIXError myError    = new DALROTIXError("Label Error", e))
                {
                    myError.ShowDialog();
                }
                // On any error the report is never shown, and the rows gathered so far are
                // dropped.
                return;
            }
            finally
            {
                // Hides the bar on success, on error and on the early return from the catch alike.
                progressBarControl1.Visible            = false;
            }

            // The layout dialog opens only when at least one label row was collected. If every
            // item was skipped or declined, nothing is shown.
            if (dsPickBar.ItemData.Count > 0)
            {
                // Each layout gets a report object and a DALROTIXReportExpress wrapper built from
                // PrefixItem, its report name and companyParm; all six wrappers go to the editor
                // together.
                lblItemLaser5160                           myReport5160        = new lblItemLaser5160();
                DALROTIXReportExpress                           myPrintMain5160     = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemLaser5160, companyParm, myReport5160);

                lblItemLaser5162                           myReport5162        = new lblItemLaser5162();
                DALROTIXReportExpress                           myPrintMain5162     = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemLaser5162, companyParm, myReport5162);

                lblItemLaser5167                           myReport5167        = new lblItemLaser5167();
                DALROTIXReportExpress                           myPrintMain5167     = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemLaser5167, companyParm, myReport5167);

                lblItem6490                                myReport6490        = new lblItem6490();
                DALROTIXReportExpress                           myPrintMain6490     = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemLaser6490, companyParm, myReport6490);

                lblItemZebra2X4                            myReportZebra2X4    = new lblItemZebra2X4();
                DALROTIXReportExpress                           myPrintMainZebra2X4 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemZebra2X4, companyParm, myReportZebra2X4);

                // The plain item report is passed as the last wrapper, after the label layouts.
                rptItem                                    myReport            = new rptItem();
                DALROTIXReportExpress                           myPrintMain         = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixItem, AlvoLiaParmCommon.RepNameItemReport, companyParm, myReport);

                // The editor receives dsPickBar as its data, and the using block disposes it only
                // after the chosen layout has been read back and saved.
                using (DALROTIXReportEdit editReport = new DALROTIXReportEdit(AlvoLiaParmCommon.PrefixItem, enReportPrint.MDIOnly,
                    dsPickBar, companyParm,myPrintMain5160, myPrintMain5162, myPrintMain5167, myPrintMain6490, myPrintMainZebra2X4, myPrintMain))
                {
                    editReport.SuppressMarginWarning = true;
                    // The dialog opens on the last layout chosen. Whatever is current when it
                    // closes is written back and saved, including when the user cancels.
                    editReport.DefaultReport = companyParm.ItemForm.ParmValue;
                    editReport.ShowDialog();
                    companyParm.ItemForm.Value = editReport.DefaultReport;
                    // Save persists the parameters at once, so the layout choice does not depend
                    // on any later save.
                    companyParm.Save();
                }
            }
        }

        /// <summary>
        /// Adds howMany copies of one item row to dsPickBar and steps the progress bar. It returns
        /// with nothing added when the count is below 1 or when the user declines a count above
        /// 100.
        /// </summary>
        private void ProcessRows(System.Data.DataRow foundRow)
        {
            // The bar steps before any early return, so rows that get no labels still advance it
            // and it ends at Maximum.
            progressBarControl1.PerformStep();
            progressBarControl1.Update();

            int howMany = 0;
            // The cast holds because the grid is bound to a view over dsItem.ItemData, a table of
            // ItemDataRow.
            DALROTIXQuickItem.ItemDataRow row = (DALROTIXQuickItem.ItemDataRow)foundRow;

           // The label count comes from the radio choice: the quantity on hand in "OnHand" mode,
           // otherwise the number typed in txtQuantity. If reading either one throws, the error is
           // logged and the count falls to 0, so that row prints nothing and the remaining rows
           // carry on.
           try
            {
                // "OnHand" and "Selected" must match the values of the RadioGroupItems in
                // InitializeComponent. The comparison is by string.
                if ((string)rgQuantity.EditValue == "OnHand")
                {
                    // The explicit int cast drops any fractional part; for example, 2.9 on hand
                    // gives 2 labels and 0.5 gives none.
                    howMany = (int)row.QuantityOnHand;
                }
                else
                {
                    // The text is read again for every row, so each item in one run gets the same
                    // typed count.
                    howMany = DALROTIXConvert.Int(txtQuantity.Text);
                }
            }
            catch (Exception E)
            {
                DALROTIXInfo.CurrentLogger.logError(E.Message);
                howMany = 0;
            }
            // A count of zero or less means no labels for this item. This covers an empty or zero
            // quantity, negative stock and a failed read.
            if (howMany < 1)
            {
                return;
                }
            // Each item over 100 labels gets its own prompt. With Print All, several large items
            // each ask separately, and answering No skips only that item.
            if (howMany > 100)
            {
                // The default button is No (Button2), so pressing Enter declines the large run.
                if (DevExpress.XtraEditors.XtraMessageBox.Show(String.Format("Do you want to print {0} Labels for item {1}?", howMany, row.FullName), "Just Checking...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
            }
            // Each label is one copy of the item row. For example, a count of 3 adds three
            // identical rows, and the report prints one label per row.
            for (int i = 0; i < howMany; i++)
            {
                // ImportRow copies the row into dsPickBar's ItemData table without touching the
                // source table; both tables come from the same DALROTIXQuickItem schema, so their
                // columns match.
                dsPickBar.ItemData.ImportRow(row);
            }
        }

        /// <summary>
        /// Runs on each change of the radio choice; the starting value "Selected" leaves the box
        /// enabled without this handler ever running.
        /// </summary>
        private void rgQuantity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The typed quantity only applies in "Selected" mode, so the box is disabled
            // otherwise.
            if ((string)rgQuantity.EditValue == "Selected")
            {
                txtQuantity.Enabled = true;
                return;
            }
            txtQuantity.Enabled = false;
        }

        private void btnPrintAll_Click(object sender, System.EventArgs e)
        {
            // true makes printItems size the bar from RowCount and visit every row handle in the
            // view.
            printItems(true);
        }

        private void btnPrintSelected_Click(object sender, System.EventArgs e)
        {
            // false makes printItems use only the grid's selected rows; if the selection is empty,
            // no label rows are gathered and no dialog opens.
            printItems(false);
        }

        /// <summary>
        /// Unsubscribing here stops the dataset from calling ItemRefreshing on this form after it
        /// has closed.
        /// </summary>
        private void AlvoLiaItemII_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A new delegate for the same instance and method compares equal to the one subscribed
            // in the constructor.
            companyItemData.UnsubscribeEvent(new DALROTIXDatasetEventHandler(ItemRefreshing));
        }
}

} //namespace
