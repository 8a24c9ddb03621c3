/*
 * Lists inventory items in a read-only, multi-select grid and copies either every visible row or
 * only the selected rows into a new report dataset. The public constructor takes the company
 * parameters, and Load fills the date presets and starts both dates at today. Get Item List loads
 * a fresh item dataset, binds the grid to it and enables both print buttons; any later change of
 * preset or date disables them until the next load. Each print records the date choice in repParms
 * and passes every copied row through approveRecord. LoadItemList, approveRecord, Print and
 * buttonSetting are virtual, so a subclass can change each step.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DALROTIX;
using DALROTIX.Quick;
using System.Data;

#endregion

namespace DALROTIX
{
	/// <summary>
	/// Item List Report without totals
	/// </summary>
	public class InventoryReport : BaseIIForm
	{
		private System.ComponentModel.IContainer components;
		private DALROTIXQuickItem dsItem;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewItem;
		private DevExpress.XtraGrid.Columns.GridColumn colListID;
		private DevExpress.XtraGrid.Columns.GridColumn colFullName;
		private DevExpress.XtraGrid.Columns.GridColumn colType;
		private DevExpress.XtraGrid.Columns.GridColumn colTimeCreated;
		private DevExpress.XtraGrid.Columns.GridColumn colTimeModified;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
		private DevExpress.XtraGrid.Columns.GridColumn colParent;
		private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasure;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colIncomeAccount;
		private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
		private DevExpress.XtraGrid.Columns.GridColumn colCOGSAccount;
		private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
		private DevExpress.XtraGrid.Columns.GridColumn colAssetAccount;
		private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
		private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
		private DevExpress.XtraEditors.SimpleButton btnPrintALl;
		private DevExpress.XtraEditors.SimpleButton btnSelected;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		protected DevExpress.XtraGrid.GridControl dgItemList;
		protected System.Windows.Forms.BindingSource itemDataBindingSource;
		private DevExpress.XtraEditors.SimpleButton btnRefreshItemList;
		protected DevExpress.XtraEditors.LabelControl lblFromDate;
		protected DevExpress.XtraEditors.GroupControl groupControl1;
		protected DevExpress.XtraEditors.DateEdit dateEnd;
		protected DevExpress.XtraEditors.DateEdit dateBegin;
		protected DevExpress.XtraEditors.ComboBoxEdit comboDate;
		protected DALROTIX.Quick.MELMELIAParmCommon companyParm;
		/// <summary>
		/// Replaced by every LoadItemList; the grid shows its Data.
		/// </summary>
		protected DALROTIXDatasetItem localData;
		/// <summary>
		/// Made anew by each print in MakeListFromGrid and filled through approveRecord. It is null
		/// until the first print.
		/// </summary>
		protected dtaItemReport dsReportItemData;
		/// <summary>
		/// Rebuilt on each print with a single entry, DateSelection, that describes the date
		/// choice.
		/// </summary>
		protected Dictionary<string, string> repParms;

		/// <summary>
		/// The binding source was created with components as its container, so disposing components
		/// releases it too.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The grid reads through itemDataBindingSource, which starts on the ItemData table of the
		/// empty dsItem. The list is therefore empty until LoadItemList points the binding source
		/// at loaded data.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.dgItemList = new DevExpress.XtraGrid.GridControl();
            this.itemDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsItem = new DALROTIXQuickItem();
            this.gridViewItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colListID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitOfMeasure = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncomeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCOGSAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssetAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnPrintALl = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelected = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnRefreshItemList = new DevExpress.XtraEditors.SimpleButton();
            this.lblFromDate = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dateEnd = new DevExpress.XtraEditors.DateEdit();
            this.dateBegin = new DevExpress.XtraEditors.DateEdit();
            this.comboDate = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItemList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDate.Properties)).BeginInit();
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
            this.XMLTreeListDisplay.Location = new System.Drawing.Point(244, 0);
            this.XMLTreeListDisplay.Size = new System.Drawing.Size(278, 321);
            // 
            // dgItemList
            // 
            this.dgItemList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.dgItemList.DataSource = this.itemDataBindingSource;
            this.dgItemList.Location = new System.Drawing.Point(0, 102);
            this.dgItemList.MainView = this.gridViewItem;
            this.dgItemList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dgItemList.Name = "dgItemList";
            this.dgItemList.Size = new System.Drawing.Size(522, 220);
            this.dgItemList.TabIndex = 4;
            this.dgItemList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewItem});
            // 
            // itemDataBindingSource
            // 
            this.itemDataBindingSource.DataMember = "ItemData";
            this.itemDataBindingSource.DataSource = this.dsItem;
            // 
            // dsItem
            // 
            this.dsItem.DataSetName = "DALROTIXQuickItem";
            this.dsItem.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridViewItem
            // 
            this.gridViewItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colListID,
            this.colFullName,
            this.colType,
            this.colTimeCreated,
            this.colTimeModified,
            this.colName,
            this.colIsActive,
            this.colParent,
            this.colManPartNumber,
            this.colUnitOfMeasure,
            this.colSalesTaxCode,
            this.colSalesDescription,
            this.colSalesPrice,
            this.colIncomeAccount,
            this.colPurchaseDescription,
            this.colItemCost,
            this.colCOGSAccount,
            this.colPreferredVendor,
            this.colAssetAccount,
            this.colReorderBuildPoint,
            this.colQuantityOnHand,
            this.colAverageCost,
            this.colQuantityOnOrder,
            this.colQuantityOnSalesOrder,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005});
            this.gridViewItem.GridControl = this.dgItemList;
            this.gridViewItem.Name = "gridViewItem";
            this.gridViewItem.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewItem.OptionsBehavior.Editable = false;
            this.gridViewItem.OptionsSelection.MultiSelect = true;
            this.gridViewItem.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colFullName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colListID
            // 
            this.colListID.Caption = "ListID";
            this.colListID.FieldName = "ListID";
            this.colListID.Name = "colListID";
            // 
            // colFullName
            // 
            this.colFullName.Caption = "FullName";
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
            this.colType.Visible = true;
            this.colType.VisibleIndex = 3;
            // 
            // colTimeCreated
            // 
            this.colTimeCreated.Caption = "TimeCreated";
            this.colTimeCreated.FieldName = "TimeCreated";
            this.colTimeCreated.Name = "colTimeCreated";
            // 
            // colTimeModified
            // 
            this.colTimeModified.Caption = "TimeModified";
            this.colTimeModified.FieldName = "TimeModified";
            this.colTimeModified.Name = "colTimeModified";
            // 
            // colName
            // 
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.Visible = true;
            this.colIsActive.VisibleIndex = 2;
            // 
            // colParent
            // 
            this.colParent.Caption = "Parent";
            this.colParent.FieldName = "Parent";
            this.colParent.Name = "colParent";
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
            // colSalesTaxCode
            // 
            this.colSalesTaxCode.Caption = "SalesTaxCode";
            this.colSalesTaxCode.FieldName = "SalesTaxCode";
            this.colSalesTaxCode.Name = "colSalesTaxCode";
            // 
            // colSalesDescription
            // 
            this.colSalesDescription.Caption = "SalesDescription";
            this.colSalesDescription.FieldName = "SalesDescription";
            this.colSalesDescription.Name = "colSalesDescription";
            this.colSalesDescription.Visible = true;
            this.colSalesDescription.VisibleIndex = 1;
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "SalesPrice";
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            // 
            // colIncomeAccount
            // 
            this.colIncomeAccount.Caption = "IncomeAccount";
            this.colIncomeAccount.FieldName = "IncomeAccount";
            this.colIncomeAccount.Name = "colIncomeAccount";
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
            // colCOGSAccount
            // 
            this.colCOGSAccount.Caption = "COGSAccount";
            this.colCOGSAccount.FieldName = "COGSAccount";
            this.colCOGSAccount.Name = "colCOGSAccount";
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.Caption = "PreferredVendor";
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
            // 
            // colAssetAccount
            // 
            this.colAssetAccount.Caption = "AssetAccount";
            this.colAssetAccount.FieldName = "AssetAccount";
            this.colAssetAccount.Name = "colAssetAccount";
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.Caption = "ReorderBuildPoint";
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.Caption = "QuantityOnHand";
            this.colQuantityOnHand.FieldName = "QuantityOnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            // 
            // colAverageCost
            // 
            this.colAverageCost.Caption = "AverageCost";
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            // 
            // colQuantityOnOrder
            // 
            this.colQuantityOnOrder.Caption = "QuantityOnOrder";
            this.colQuantityOnOrder.FieldName = "QuantityOnOrder";
            this.colQuantityOnOrder.Name = "colQuantityOnOrder";
            // 
            // colQuantityOnSalesOrder
            // 
            this.colQuantityOnSalesOrder.Caption = "QuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.FieldName = "QuantityOnSalesOrder";
            this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
            // 
            // colItemOption001
            // 
            this.colItemOption001.Caption = "Custom 1";
            this.colItemOption001.FieldName = "ItemOption001";
            this.colItemOption001.Name = "colItemOption001";
            // 
            // colItemOption002
            // 
            this.colItemOption002.Caption = "Custom 2";
            this.colItemOption002.FieldName = "ItemOption002";
            this.colItemOption002.Name = "colItemOption002";
            // 
            // colItemOption003
            // 
            this.colItemOption003.Caption = "Custom 3";
            this.colItemOption003.FieldName = "ItemOption003";
            this.colItemOption003.Name = "colItemOption003";
            // 
            // colItemOption004
            // 
            this.colItemOption004.Caption = "Custom 4";
            this.colItemOption004.FieldName = "ItemOption004";
            this.colItemOption004.Name = "colItemOption004";
            // 
            // colItemOption005
            // 
            this.colItemOption005.Caption = "Custom 5";
            this.colItemOption005.FieldName = "ItemOption005";
            this.colItemOption005.Name = "colItemOption005";
            // 
            // btnPrintALl
            // 
            this.btnPrintALl.Enabled = false;
            this.btnPrintALl.Location = new System.Drawing.Point(37, 33);
            this.btnPrintALl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrintALl.Name = "btnPrintALl";
            this.btnPrintALl.Size = new System.Drawing.Size(83, 19);
            toolTipTitleItem1.Text = "Print ALl";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Click on this button to print a report using all displayed records.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnPrintALl.SuperTip = superToolTip1;
            this.btnPrintALl.TabIndex = 5;
            this.btnPrintALl.Text = "Print All";
            this.btnPrintALl.Click += new System.EventHandler(this.btnPrintALl_Click);
            // 
            // btnSelected
            // 
            this.btnSelected.Enabled = false;
            this.btnSelected.Location = new System.Drawing.Point(37, 57);
            this.btnSelected.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(83, 19);
            toolTipTitleItem2.Text = "Print Selected";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Select items in the list by clicking on individual items. Hold the ctrl key down " +
                "to select multiple individual items. Hold the shift key down to select a range.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnSelected.SuperTip = superToolTip2;
            this.btnSelected.TabIndex = 6;
            this.btnSelected.Text = "Print Selected";
            this.btnSelected.Click += new System.EventHandler(this.btnSelected_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 67);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(40, 13);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "Through";
            // 
            // btnRefreshItemList
            // 
            this.btnRefreshItemList.Location = new System.Drawing.Point(10, 10);
            this.btnRefreshItemList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefreshItemList.Name = "btnRefreshItemList";
            this.btnRefreshItemList.Size = new System.Drawing.Size(88, 19);
            toolTipTitleItem3.Text = "Get Item List";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Gets the item list based on the date that you enter";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnRefreshItemList.SuperTip = superToolTip3;
            this.btnRefreshItemList.TabIndex = 9;
            this.btnRefreshItemList.Text = "Get Item List";
            this.btnRefreshItemList.Click += new System.EventHandler(this.btnRefreshItemList_Click);
            // 
            // lblFromDate
            // 
            this.lblFromDate.Location = new System.Drawing.Point(44, 44);
            this.lblFromDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(24, 13);
            this.lblFromDate.TabIndex = 11;
            this.lblFromDate.Text = "From";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dateEnd);
            this.groupControl1.Controls.Add(this.lblFromDate);
            this.groupControl1.Controls.Add(this.dateBegin);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.comboDate);
            this.groupControl1.Location = new System.Drawing.Point(134, 10);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(195, 88);
            this.groupControl1.TabIndex = 12;
            this.groupControl1.Text = "Date Selection";
            // 
            // dateEnd
            // 
            this.dateEnd.EditValue = new System.DateTime(2006, 11, 27, 10, 36, 1, 0);
            this.dateEnd.Location = new System.Drawing.Point(75, 64);
            this.dateEnd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateEnd.Name = "dateEnd";
            this.dateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEnd.Size = new System.Drawing.Size(117, 20);
            this.dateEnd.TabIndex = 2;
            this.dateEnd.ToolTip = "Select the ending date (custom)";
            this.dateEnd.EditValueChanged += new System.EventHandler(this.date_EditValueChanged);
            // 
            // dateBegin
            // 
            this.dateBegin.EditValue = new System.DateTime(2006, 11, 27, 10, 36, 1, 0);
            this.dateBegin.Location = new System.Drawing.Point(75, 42);
            this.dateBegin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateBegin.Name = "dateBegin";
            this.dateBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateBegin.Size = new System.Drawing.Size(117, 20);
            this.dateBegin.TabIndex = 1;
            this.dateBegin.ToolTip = "Select the beginning date (custom)";
            this.dateBegin.EditValueChanged += new System.EventHandler(this.date_EditValueChanged);
            // 
            // comboDate
            // 
            this.comboDate.EditValue = "Custom";
            this.comboDate.Location = new System.Drawing.Point(7, 20);
            this.comboDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboDate.Name = "comboDate";
            this.comboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboDate.Size = new System.Drawing.Size(184, 20);
            this.comboDate.TabIndex = 0;
            this.comboDate.ToolTip = "Select the range of dates for orders to load";
            this.comboDate.SelectedIndexChanged += new System.EventHandler(this.comboDate_SelectedIndexChanged);
            // 
            // InventoryReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(522, 347);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnRefreshItemList);
            this.Controls.Add(this.btnSelected);
            this.Controls.Add(this.btnPrintALl);
            this.Controls.Add(this.dgItemList);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "InventoryReport";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Item List";
            this.Load += new System.EventHandler(this.InventoryItemList_Load);
            this.Controls.SetChildIndex(this.XMLTreeListDisplay, 0);
            this.Controls.SetChildIndex(this.dgItemList, 0);
            this.Controls.SetChildIndex(this.btnPrintALl, 0);
            this.Controls.SetChildIndex(this.btnSelected, 0);
            this.Controls.SetChildIndex(this.btnRefreshItemList, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgItemList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region Constructor
		/// <summary>
		/// Parameterless constructor for the designer only; it leaves companyParm unset.
		/// </summary>
		private InventoryReport()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public InventoryReport( DALROTIX.Quick.MELMELIAParmCommon inParm )
		{
			InitializeComponent();
			companyParm = inParm;
			// Custom field definitions are set from the company parameters before the form is
			// used, so the ItemOption fields are defined before any item data is read.
			DALROTIX.Quick.Item.SetCustomFieldDefinitions( companyParm );
		}

		private void InventoryItemList_Load(object sender, EventArgs e)
		{
			// Load runs once for the form, so the preset names are added once and never doubled.
			comboDate.Properties.Items.AddRange( DALROTIX.Quick.DALROTIXDate.DisplayNames );
			// The combo defaults to "Today", which overrides the designer's "Custom" once the
			// preset names are loaded.
			comboDate.EditValue = "Today";

			// Both editors start at today with the end's minimum equal to the begin, so the range
			// is never inverted at start.
			dateBegin.DateTime = dateEnd.DateTime = System.DateTime.Today;
			dateEnd.Properties.MinValue = dateBegin.DateTime;
			// Same rule as comboDate_SelectedIndexChanged: the date editors are usable only while
			// the custom choice is selected.
			if( DALROTIX.Quick.DALROTIXDate.IsCustomDate( (string)comboDate.EditValue ) )
				dateBegin.Enabled = dateEnd.Enabled = true;
			else
				dateBegin.Enabled = dateEnd.Enabled = false;
		}
		#endregion

		protected virtual void LoadItemList()
		{
			// A new dataset is made on each load and replaces the previous one in localData. It
			// gets this form and a single filter built from DALROTIXGuidCustom.
			localData = new DALROTIXDatasetItem(this);
			localData.AddFilter( new Filter( new DALROTIXGuidCustom() ) );
			// Rebinding the source makes the grid show the newly loaded rows.
			itemDataBindingSource.DataSource = localData.Data;
			// Printing is enabled only after a load, matching the disabled buttons set in the
			// designer.
			buttonSetting( true );
		}

		/// <summary>
		/// The row was made by NewItemDataRow of dsReportItemData, so it can be added only to that
		/// same table and not to any other dataset.
		/// </summary>
		protected virtual void approveRecord( dtaItemReport.ItemDataRow workRow )
		{
			dsReportItemData.ItemData.AddItemDataRow( workRow );
		}

		/// <summary>
		/// The base only builds the report data and does nothing more with it, so showing or
		/// printing the report falls to an override that runs after this base call.
		/// </summary>
		protected virtual void Print( bool all )
		{
			MakeListFromGrid( all );
		}

		/// <summary>
		/// Both print buttons always change together.
		/// </summary>
		protected virtual void buttonSetting( bool setit )
		{
			btnPrintALl.Enabled = setit;
			btnSelected.Enabled = setit;
		}

		private void MakeListFromGrid( bool all )
		{
			// build string representing which dates are being used
			repParms = new Dictionary<string, string>();
			// The description is the preset's display name, or for a custom range both dates in
			// long form, e.g. "From Monday, March 3, 2008 To Friday, March 7, 2008".
			string s = "";
			if( DALROTIX.Quick.DALROTIXDate.IsCustomDate( (string)comboDate.EditValue ) )
				s = String.Format( "From {0} To {1}", dateBegin.DateTime.ToLongDateString(), dateEnd.DateTime.ToLongDateString() );
			else
				s = comboDate.EditValue.ToString();
			// Add would throw on a duplicate key, but the dictionary was made new just above, so
			// this is its first entry.
			repParms.Add( "DateSelection", s );

			// A new report dataset is made on every print, so rows never pile up across repeated
			// prints.
			dsReportItemData = new dtaItemReport();
			if( all )
			{
				// Starting from visible index 0 rather than the data source means rows hidden by a
				// grid filter are left out of "Print All".
				int rowHandle = gridViewItem.GetVisibleRowHandle( 0 );
				// GetNextVisibleRow returns Int32.MinValue past the last visible row, which ends
				// the walk; visible order follows the grid's sort and filter, so the report rows
				// follow what the user sees.
				while( rowHandle != System.Int32.MinValue )
				{
					// GetDataRow gives the DataRow behind the grid row, which
					// convertItemToItemReport then casts to the item row type.
					convertItemToItemReport( gridViewItem.GetDataRow( rowHandle ) ); 
					// Each step goes from handle to visible index, then to the next visible index,
					// then back to a handle. For three visible rows the indexes run 0, 1 and 2,
					// and the step past 2 ends the loop.
					rowHandle = gridViewItem.GetVisibleRowHandle( gridViewItem.GetNextVisibleRow( gridViewItem.GetVisibleIndex( rowHandle ) ) );
				}
			}
			else
			{
				// GetSelectedRows relies on MultiSelect being enabled on the view; with nothing
				// selected the array is empty and the report table stays empty.
				int[] selectedHandles = gridViewItem.GetSelectedRows();
				for( int i = 0; i < selectedHandles.Length; i++ )
				{
					convertItemToItemReport( gridViewItem.GetDataRow( selectedHandles[i] ) ); 
				}
			}
		}

		private void convertItemToItemReport( System.Data.DataRow inRow )
		{
			// The cast assumes the grid is bound to ItemData rows of DALROTIXQuickItem; any other
			// row type throws InvalidCastException.
			DALROTIXQuickItem.ItemDataRow r = (DALROTIXQuickItem.ItemDataRow)inRow;
			// The new row belongs to the current dsReportItemData, so MakeListFromGrid must have
			// replaced that dataset before the first call.
			dtaItemReport.ItemDataRow workRow = dsReportItemData.ItemData.NewItemDataRow();
			// Every field is copied one for one. This includes RateType and the five ItemOptionNum
			// fields, which have no grid column, so the report holds data the grid does not show.
			workRow.ListID = r.ListID;
			workRow.FullName = r.FullName;
			workRow.Type = r.Type;
			workRow.TimeCreated = r.TimeCreated;
			workRow.TimeModified = r.TimeModified;
			workRow.Name = r.Name;
			workRow.IsActive = r.IsActive;
			workRow.Parent = r.Parent;
			workRow.ManPartNumber = r.ManPartNumber;
			workRow.UnitOfMeasure = r.UnitOfMeasure;
			workRow.SalesTaxCode = r.SalesTaxCode;
			workRow.SalesDescription = r.SalesDescription;
			workRow.SalesPrice = r.SalesPrice;
			workRow.RateType = r.RateType;
			workRow.IncomeAccount = r.IncomeAccount;
			workRow.PurchaseDescription = r.PurchaseDescription;
			workRow.ItemCost = r.ItemCost;
			workRow.COGSAccount = r.COGSAccount;
			workRow.PreferredVendor = r.PreferredVendor;
			workRow.AssetAccount = r.AssetAccount;
			workRow.ReorderBuildPoint = r.ReorderBuildPoint;
			workRow.QuantityOnHand = r.QuantityOnHand;
			workRow.QuantityOnOrder = r.QuantityOnOrder;
			workRow.QuantityOnSalesOrder = r.QuantityOnSalesOrder;
			workRow.ItemOption001 = r.ItemOption001;
			workRow.ItemOption002 = r.ItemOption002;
			workRow.ItemOption003 = r.ItemOption003;
			workRow.ItemOption004 = r.ItemOption004;
			workRow.ItemOption005 = r.ItemOption005;
			workRow.ItemOptionNum001 = r.ItemOptionNum001;
			workRow.ItemOptionNum002 = r.ItemOptionNum002;
			workRow.ItemOptionNum003 = r.ItemOptionNum003;
			workRow.ItemOptionNum004 = r.ItemOptionNum004;
			workRow.ItemOptionNum005 = r.ItemOptionNum005;
			// Rows are added through approveRecord so a subclass can filter or change a row before
			// it enters the report; skipping the call drops the row.
			approveRecord( workRow );
		}

		private void btnSelected_Click(object sender, EventArgs e)
		{
			Print( false );
		}

		private void btnPrintALl_Click(object sender, EventArgs e)
		{
			Print( true );
		}

		private void btnRefreshItemList_Click(object sender, EventArgs e)
		{
			LoadItemList();
		}

		/// <summary>
		/// A preset change does not reload the list; it only changes which inputs are live and
		/// turns printing off.
		/// </summary>
		private void comboDate_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( DALROTIX.Quick.DALROTIXDate.IsCustomDate( (string)comboDate.EditValue ) )
				dateBegin.Enabled = dateEnd.Enabled = true;
			else
				dateBegin.Enabled = dateEnd.Enabled = false;
			// Changing the preset also disables printing until the list is fetched again.
			buttonSetting( false );
		}

		/// <summary>
		/// Both date editors share this handler, so a change to either one runs the same checks.
		/// </summary>
		private void date_EditValueChanged( object sender, EventArgs e )
		{
			// Pulling the end date up to the begin date keeps the range ordered; setting dateEnd
			// raises this handler again, which then finds nothing to change.
			if( dateBegin.DateTime > dateEnd.DateTime )
				dateEnd.DateTime = dateBegin.DateTime;
			// The minimum is set after the adjustment so the end editor never holds a value below
			// its own minimum.
			dateEnd.Properties.MinValue = dateBegin.DateTime;
			// Any date change disables printing until the list is reloaded, so the report never
			// uses dates that differ from the loaded list.
			buttonSetting( false );
		}

		/// <summary>
		/// Turns the current date choice into a Filter. For example, a custom range of 1 March to 7
		/// March gives a ReportPeriod filter with those two dates. The preset Today gives a
		/// ReportDateMacro filter carrying what Search returns for "Today".
		/// </summary>
		protected DALROTIX.Quick.Filter GetDateFilter()
		{
			DALROTIX.Quick.Filter f;
			// A custom choice yields an explicit begin and end range; any preset is passed as a
			// date macro found by its display name.
			if( DALROTIX.Quick.DALROTIXDate.IsCustomDate( (string)comboDate.EditValue ) )
			{
				f = new DALROTIX.Quick.Filter(enFilterType.ReportPeriod);
				f.DateRangeBegin = dateBegin.DateTime;
				f.DateRangeEnd = dateEnd.DateTime;
			}
			else
				f = new DALROTIX.Quick.Filter(enFilterType.ReportDateMacro, DALROTIX.Quick.DALROTIXDate.Search( comboDate.EditValue.ToString() ) );

			return f;
		}
	}
}
