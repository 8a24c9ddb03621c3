/*
 * Shows the detail lines of one estimate, sales order, invoice, credit memo, sales receipt or
 * purchase order in a grid and prints labels for them. The constructor stores the company
 * parameters, the order row, the order type and the label count mode. The Load handler then finds
 * the order and fills a fresh dtaOrder dataset with one grid row per line, or one per serial
 * number. It writes a starting label count into DetailParameter, the one column the user can edit.
 * The print buttons call printOrders, which builds a new MasterOrderManage, feeds each chosen grid
 * row through ProcessRows to add labels, and opens the report dialog with five label layouts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DALROTIX.Quick;

namespace DALROTIX 
{
	/// <summary>
	/// Lists the detail lines of an order so labels can be printed for them.
	/// </summary>
	public class AlvoLiaSalesLine : DALROTIX.BaseIIForm
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Prints labels only for the grid rows the user has highlighted; btnPrintAll beside it
		/// prints every row in the view.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton btnPrintSelected;
		private DevExpress.XtraEditors.SimpleButton btnPrintAll;
		/// <summary>
		/// Bound to the DetailData table through DataMember; the Load handler swaps in a new
		/// dataset but leaves DataMember alone, so the grid still shows DetailData.
		/// </summary>
		private DevExpress.XtraGrid.GridControl dgOrders;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// A new instance replaces this one on each successful load, so code must read the current
		/// rows through this field and not through an earlier reference.
		/// </summary>
		private dtaOrder dsDisplayOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colOrderID;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailIndex;
		private DevExpress.XtraGrid.Columns.GridColumn colLineCount;
		private DevExpress.XtraGrid.Columns.GridColumn colTxnID;
		/// <summary>
		/// colItem, colDescription, colQuantity and colDetailParameter are the only columns marked
		/// visible, in that order; the rest stay bound but hidden.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colItem;
		private DevExpress.XtraGrid.Columns.GridColumn colItemParent;
		private DevExpress.XtraGrid.Columns.GridColumn colItemSubitem;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
		private DevExpress.XtraGrid.Columns.GridColumn colInvoiceBackorderQty;
		private DevExpress.XtraGrid.Columns.GridColumn colQtyToPick;
		private DevExpress.XtraGrid.Columns.GridColumn colQtyInvoiced;
		private DevExpress.XtraGrid.Columns.GridColumn colRate;
		private DevExpress.XtraGrid.Columns.GridColumn colRatePercent;
		private DevExpress.XtraGrid.Columns.GridColumn colClass;
		private DevExpress.XtraGrid.Columns.GridColumn colAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode;
		private DevExpress.XtraGrid.Columns.GridColumn colOther1;
		private DevExpress.XtraGrid.Columns.GridColumn colOther2;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption001;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption002;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption003;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption004;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption005;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption006;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption007;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption008;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption009;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption010;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption011;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption012;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption013;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption014;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOption015;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasureConversion;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasure;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxFlag;
		private DevExpress.XtraGrid.Columns.GridColumn colUOMSet;
		/// <summary>
		/// The one column without AllowEdit set to false, captioned "Qty to Print" and edited
		/// through editQtyToPrint; its text is the label count that ProcessRows reads.
		/// </summary>
		private DevExpress.XtraGrid.Columns.GridColumn colDetailParameter;
		private DevExpress.XtraGrid.Columns.GridColumn colServiceDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum001;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum002;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum003;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum004;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum005;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum006;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum007;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum008;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum009;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum010;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum011;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum012;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum013;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum014;
		private DevExpress.XtraGrid.Columns.GridColumn colDetailOptionNum015;
		private DevExpress.XtraGrid.Columns.GridColumn colItemIsActive;
		private DevExpress.XtraGrid.Columns.GridColumn colItemManPartNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colItemType;
		private DevExpress.XtraGrid.Columns.GridColumn colItemSalesDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colItemSalesPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colItemIncomeAccount;
		private DevExpress.XtraGrid.Columns.GridColumn colItemPurchaseDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCOGSAccount;
		private DevExpress.XtraGrid.Columns.GridColumn colItemPreferredVendor;
		private DevExpress.XtraGrid.Columns.GridColumn colItemAssetAccount;
		private DevExpress.XtraGrid.Columns.GridColumn colItemReorderBuildPoint;
		private DevExpress.XtraGrid.Columns.GridColumn colItemQuantityOnHand;
		private DevExpress.XtraGrid.Columns.GridColumn colItemAverageCost;
		private DevExpress.XtraGrid.Columns.GridColumn colItemQuantityOnOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colItemQuantityOnSalesOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption006;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption007;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption008;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption009;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption010;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption011;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption012;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption013;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption014;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption015;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum001;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum002;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum003;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum004;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum005;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum006;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum007;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum008;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum009;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum010;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum011;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum012;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum013;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum014;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOptionNum015;
		/// <summary>
		/// Repository editor registered with dgOrders and attached only to colDetailParameter.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit editQtyToPrint;

		/// <summary>
		/// Supplies ApplicationParm for the parmlet, the label quantity field mapping, the QLimit
		/// switch and the report settings; the public constructor dereferences it at once, so it
		/// must be non-null there.
		/// </summary>
		private AlvoLiaParmCommon						companyParm;
		/// <summary>
		/// Row the form was opened for; its OrderID is the transaction ID searched in Load, and
		/// RefNumber and CustomerFullName appear in the title and messages.
		/// </summary>
		private DALROTIXQuickInvoice.InvoiceDataRow			orderRow;
		/// <summary>
		/// Chooses which order class Load creates and which type MasterOrderManage.FindOrder
		/// searches; a value outside the six handled cases stops the load with a warning.
		/// </summary>
		private DALROTIX.Quick.enObjectType					LabelOrderType;
		/// <summary>
		/// Expected values are "Serial", "Label" and "One". Any other non-null value prints one
		/// label per unit of quantity.
		/// </summary>
		private string									labelCountType;

		/// <summary>
		/// Null until Load finds the order; printOrders reads its ID again for every print.
		/// </summary>
		private DALROTIX.Quick.Order							workingOrder;
		/// <summary>
		/// Rebuilt at the start of every print; ProcessRows adds label rows to it, and its Database
		/// feeds the report dialog.
		/// </summary>
		private MasterOrderManage						labelManager;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call, with disposing true, releases the designer container;
			// a finalizer call skips it and goes straight to the base class.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
			this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
			this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
			this.dgOrders = new DevExpress.XtraGrid.GridControl();
			this.dsDisplayOrder = new DALROTIX.dtaOrder();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colOrderID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailIndex = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLineCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTxnID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItem = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemParent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemSubitem = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvoiceBackorderQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQtyToPick = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQtyInvoiced = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRatePercent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colClass = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOther1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOther2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption006 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption007 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption008 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption009 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption010 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption011 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption012 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption013 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption014 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOption015 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitOfMeasureConversion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitOfMeasure = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxFlag = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUOMSet = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailParameter = new DevExpress.XtraGrid.Columns.GridColumn();
			this.editQtyToPrint = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colServiceDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum006 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum007 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum008 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum009 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum010 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum011 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum012 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum013 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum014 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDetailOptionNum015 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemSalesDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemIncomeAccount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCOGSAccount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemAssetAccount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption006 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption007 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption008 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption009 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption010 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption011 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption012 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption013 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption014 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption015 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum006 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum007 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum008 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum009 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum010 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum011 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum012 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum013 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum014 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOptionNum015 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsDisplayOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.editQtyToPrint)).BeginInit();
			this.SuspendLayout();
			// 
			// sbarStatus
			// 
			this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
			this.sbarStatus.OptionsBar.DrawDragBorder = false;
			this.sbarStatus.OptionsBar.UseWholeRow = true;
			// 
			// btnPrintSelected
			// 
			this.btnPrintSelected.Enabled = false;
			this.btnPrintSelected.Location = new System.Drawing.Point(105, 12);
			this.btnPrintSelected.Name = "btnPrintSelected";
			this.btnPrintSelected.Size = new System.Drawing.Size(85, 20);
			toolTipTitleItem7.Text = "Print Selected";
			toolTipItem7.LeftIndent = 6;
			toolTipItem7.Text = "Print labels for those orders you have selected below";
			superToolTip4.Items.Add(toolTipTitleItem7);
			superToolTip4.Items.Add(toolTipItem7);
			this.btnPrintSelected.SuperTip = superToolTip4;
			this.btnPrintSelected.TabIndex = 26;
			this.btnPrintSelected.Text = "Print Selected";
			this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
			// 
			// btnPrintAll
			// 
			this.btnPrintAll.Enabled = false;
			this.btnPrintAll.Location = new System.Drawing.Point(14, 12);
			this.btnPrintAll.Name = "btnPrintAll";
			this.btnPrintAll.Size = new System.Drawing.Size(85, 20);
			toolTipTitleItem8.Text = "Print All";
			toolTipItem8.LeftIndent = 6;
			toolTipItem8.Text = "Print labels for all orders shown below";
			superToolTip5.Items.Add(toolTipTitleItem8);
			superToolTip5.Items.Add(toolTipItem8);
			this.btnPrintAll.SuperTip = superToolTip5;
			this.btnPrintAll.TabIndex = 25;
			this.btnPrintAll.Text = "Print All";
			this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
			// 
			// dgOrders
			// 
			this.dgOrders.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dgOrders.DataMember = "DetailData";
			this.dgOrders.DataSource = this.dsDisplayOrder;
			this.dgOrders.Location = new System.Drawing.Point(14, 38);
			this.dgOrders.MainView = this.gridView1;
			this.dgOrders.MenuManager = this.BaseFormBarManager;
			this.dgOrders.Name = "dgOrders";
			this.dgOrders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.editQtyToPrint});
			this.dgOrders.Size = new System.Drawing.Size(468, 300);
			this.dgOrders.TabIndex = 27;
			this.dgOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// dsDisplayOrder
			// 
			this.dsDisplayOrder.DataSetName = "dtaOrder";
			this.dsDisplayOrder.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOrderID,
            this.colDetailIndex,
            this.colLineCount,
            this.colTxnID,
            this.colItem,
            this.colItemParent,
            this.colItemSubitem,
            this.colDescription,
            this.colQuantity,
            this.colInvoiceBackorderQty,
            this.colQtyToPick,
            this.colQtyInvoiced,
            this.colRate,
            this.colRatePercent,
            this.colClass,
            this.colAmount,
            this.colSalesTaxCode,
            this.colOther1,
            this.colOther2,
            this.colDetailOption001,
            this.colDetailOption002,
            this.colDetailOption003,
            this.colDetailOption004,
            this.colDetailOption005,
            this.colDetailOption006,
            this.colDetailOption007,
            this.colDetailOption008,
            this.colDetailOption009,
            this.colDetailOption010,
            this.colDetailOption011,
            this.colDetailOption012,
            this.colDetailOption013,
            this.colDetailOption014,
            this.colDetailOption015,
            this.colUnitOfMeasureConversion,
            this.colUnitOfMeasure,
            this.colTaxFlag,
            this.colUOMSet,
            this.colDetailParameter,
            this.colServiceDate,
            this.colDetailOptionNum001,
            this.colDetailOptionNum002,
            this.colDetailOptionNum003,
            this.colDetailOptionNum004,
            this.colDetailOptionNum005,
            this.colDetailOptionNum006,
            this.colDetailOptionNum007,
            this.colDetailOptionNum008,
            this.colDetailOptionNum009,
            this.colDetailOptionNum010,
            this.colDetailOptionNum011,
            this.colDetailOptionNum012,
            this.colDetailOptionNum013,
            this.colDetailOptionNum014,
            this.colDetailOptionNum015,
            this.colItemIsActive,
            this.colItemManPartNumber,
            this.colItemType,
            this.colItemSalesDescription,
            this.colItemSalesPrice,
            this.colItemIncomeAccount,
            this.colItemPurchaseDescription,
            this.colItemCost,
            this.colItemCOGSAccount,
            this.colItemPreferredVendor,
            this.colItemAssetAccount,
            this.colItemReorderBuildPoint,
            this.colItemQuantityOnHand,
            this.colItemAverageCost,
            this.colItemQuantityOnOrder,
            this.colItemQuantityOnSalesOrder,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005,
            this.colItemOption006,
            this.colItemOption007,
            this.colItemOption008,
            this.colItemOption009,
            this.colItemOption010,
            this.colItemOption011,
            this.colItemOption012,
            this.colItemOption013,
            this.colItemOption014,
            this.colItemOption015,
            this.colItemOptionNum001,
            this.colItemOptionNum002,
            this.colItemOptionNum003,
            this.colItemOptionNum004,
            this.colItemOptionNum005,
            this.colItemOptionNum006,
            this.colItemOptionNum007,
            this.colItemOptionNum008,
            this.colItemOptionNum009,
            this.colItemOptionNum010,
            this.colItemOptionNum011,
            this.colItemOptionNum012,
            this.colItemOptionNum013,
            this.colItemOptionNum014,
            this.colItemOptionNum015});
			this.gridView1.GridControl = this.dgOrders;
			this.gridView1.Name = "gridView1";
			// 
			// colOrderID
			// 
			this.colOrderID.FieldName = "OrderID";
			this.colOrderID.Name = "colOrderID";
			this.colOrderID.OptionsColumn.AllowEdit = false;
			this.colOrderID.OptionsColumn.AllowFocus = false;
			this.colOrderID.OptionsColumn.ReadOnly = true;
			// 
			// colDetailIndex
			// 
			this.colDetailIndex.FieldName = "DetailIndex";
			this.colDetailIndex.Name = "colDetailIndex";
			this.colDetailIndex.OptionsColumn.AllowEdit = false;
			this.colDetailIndex.OptionsColumn.AllowFocus = false;
			this.colDetailIndex.OptionsColumn.ReadOnly = true;
			// 
			// colLineCount
			// 
			this.colLineCount.FieldName = "LineCount";
			this.colLineCount.Name = "colLineCount";
			this.colLineCount.OptionsColumn.AllowEdit = false;
			this.colLineCount.OptionsColumn.AllowFocus = false;
			this.colLineCount.OptionsColumn.ReadOnly = true;
			// 
			// colTxnID
			// 
			this.colTxnID.FieldName = "TxnID";
			this.colTxnID.Name = "colTxnID";
			this.colTxnID.OptionsColumn.AllowEdit = false;
			this.colTxnID.OptionsColumn.AllowFocus = false;
			this.colTxnID.OptionsColumn.ReadOnly = true;
			// 
			// colItem
			// 
			this.colItem.FieldName = "Item";
			this.colItem.Name = "colItem";
			this.colItem.OptionsColumn.AllowEdit = false;
			this.colItem.OptionsColumn.ReadOnly = true;
			this.colItem.Visible = true;
			this.colItem.VisibleIndex = 0;
			// 
			// colItemParent
			// 
			this.colItemParent.FieldName = "ItemParent";
			this.colItemParent.Name = "colItemParent";
			this.colItemParent.OptionsColumn.AllowEdit = false;
			this.colItemParent.OptionsColumn.AllowFocus = false;
			this.colItemParent.OptionsColumn.ReadOnly = true;
			// 
			// colItemSubitem
			// 
			this.colItemSubitem.FieldName = "ItemSubitem";
			this.colItemSubitem.Name = "colItemSubitem";
			this.colItemSubitem.OptionsColumn.AllowEdit = false;
			this.colItemSubitem.OptionsColumn.AllowFocus = false;
			this.colItemSubitem.OptionsColumn.ReadOnly = true;
			// 
			// colDescription
			// 
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			this.colDescription.OptionsColumn.AllowFocus = false;
			this.colDescription.OptionsColumn.ReadOnly = true;
			this.colDescription.Visible = true;
			this.colDescription.VisibleIndex = 1;
			// 
			// colQuantity
			// 
			this.colQuantity.FieldName = "Quantity";
			this.colQuantity.Name = "colQuantity";
			this.colQuantity.OptionsColumn.AllowEdit = false;
			this.colQuantity.OptionsColumn.AllowFocus = false;
			this.colQuantity.OptionsColumn.ReadOnly = true;
			this.colQuantity.Visible = true;
			this.colQuantity.VisibleIndex = 2;
			// 
			// colInvoiceBackorderQty
			// 
			this.colInvoiceBackorderQty.FieldName = "InvoiceBackorderQty";
			this.colInvoiceBackorderQty.Name = "colInvoiceBackorderQty";
			this.colInvoiceBackorderQty.OptionsColumn.AllowEdit = false;
			this.colInvoiceBackorderQty.OptionsColumn.AllowFocus = false;
			this.colInvoiceBackorderQty.OptionsColumn.ReadOnly = true;
			// 
			// colQtyToPick
			// 
			this.colQtyToPick.FieldName = "QtyToPick";
			this.colQtyToPick.Name = "colQtyToPick";
			this.colQtyToPick.OptionsColumn.AllowEdit = false;
			this.colQtyToPick.OptionsColumn.AllowFocus = false;
			this.colQtyToPick.OptionsColumn.ReadOnly = true;
			// 
			// colQtyInvoiced
			// 
			this.colQtyInvoiced.FieldName = "QtyInvoiced";
			this.colQtyInvoiced.Name = "colQtyInvoiced";
			this.colQtyInvoiced.OptionsColumn.AllowEdit = false;
			this.colQtyInvoiced.OptionsColumn.AllowFocus = false;
			this.colQtyInvoiced.OptionsColumn.ReadOnly = true;
			// 
			// colRate
			// 
			this.colRate.FieldName = "Rate";
			this.colRate.Name = "colRate";
			this.colRate.OptionsColumn.AllowEdit = false;
			this.colRate.OptionsColumn.AllowFocus = false;
			this.colRate.OptionsColumn.ReadOnly = true;
			// 
			// colRatePercent
			// 
			this.colRatePercent.FieldName = "RatePercent";
			this.colRatePercent.Name = "colRatePercent";
			this.colRatePercent.OptionsColumn.AllowEdit = false;
			this.colRatePercent.OptionsColumn.AllowFocus = false;
			this.colRatePercent.OptionsColumn.ReadOnly = true;
			// 
			// colClass
			// 
			this.colClass.FieldName = "Class";
			this.colClass.Name = "colClass";
			this.colClass.OptionsColumn.AllowEdit = false;
			this.colClass.OptionsColumn.AllowFocus = false;
			this.colClass.OptionsColumn.ReadOnly = true;
			// 
			// colAmount
			// 
			this.colAmount.FieldName = "Amount";
			this.colAmount.Name = "colAmount";
			this.colAmount.OptionsColumn.AllowEdit = false;
			this.colAmount.OptionsColumn.AllowFocus = false;
			this.colAmount.OptionsColumn.ReadOnly = true;
			// 
			// colSalesTaxCode
			// 
			this.colSalesTaxCode.FieldName = "SalesTaxCode";
			this.colSalesTaxCode.Name = "colSalesTaxCode";
			this.colSalesTaxCode.OptionsColumn.AllowEdit = false;
			this.colSalesTaxCode.OptionsColumn.AllowFocus = false;
			this.colSalesTaxCode.OptionsColumn.ReadOnly = true;
			// 
			// colOther1
			// 
			this.colOther1.FieldName = "Other1";
			this.colOther1.Name = "colOther1";
			this.colOther1.OptionsColumn.AllowEdit = false;
			this.colOther1.OptionsColumn.AllowFocus = false;
			this.colOther1.OptionsColumn.ReadOnly = true;
			// 
			// colOther2
			// 
			this.colOther2.FieldName = "Other2";
			this.colOther2.Name = "colOther2";
			this.colOther2.OptionsColumn.AllowEdit = false;
			this.colOther2.OptionsColumn.AllowFocus = false;
			this.colOther2.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption001
			// 
			this.colDetailOption001.FieldName = "DetailOption001";
			this.colDetailOption001.Name = "colDetailOption001";
			this.colDetailOption001.OptionsColumn.AllowEdit = false;
			this.colDetailOption001.OptionsColumn.AllowFocus = false;
			this.colDetailOption001.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption002
			// 
			this.colDetailOption002.FieldName = "DetailOption002";
			this.colDetailOption002.Name = "colDetailOption002";
			this.colDetailOption002.OptionsColumn.AllowEdit = false;
			this.colDetailOption002.OptionsColumn.AllowFocus = false;
			this.colDetailOption002.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption003
			// 
			this.colDetailOption003.FieldName = "DetailOption003";
			this.colDetailOption003.Name = "colDetailOption003";
			this.colDetailOption003.OptionsColumn.AllowEdit = false;
			this.colDetailOption003.OptionsColumn.AllowFocus = false;
			this.colDetailOption003.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption004
			// 
			this.colDetailOption004.FieldName = "DetailOption004";
			this.colDetailOption004.Name = "colDetailOption004";
			this.colDetailOption004.OptionsColumn.AllowEdit = false;
			this.colDetailOption004.OptionsColumn.AllowFocus = false;
			this.colDetailOption004.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption005
			// 
			this.colDetailOption005.FieldName = "DetailOption005";
			this.colDetailOption005.Name = "colDetailOption005";
			this.colDetailOption005.OptionsColumn.AllowEdit = false;
			this.colDetailOption005.OptionsColumn.AllowFocus = false;
			this.colDetailOption005.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption006
			// 
			this.colDetailOption006.FieldName = "DetailOption006";
			this.colDetailOption006.Name = "colDetailOption006";
			this.colDetailOption006.OptionsColumn.AllowEdit = false;
			this.colDetailOption006.OptionsColumn.AllowFocus = false;
			this.colDetailOption006.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption007
			// 
			this.colDetailOption007.FieldName = "DetailOption007";
			this.colDetailOption007.Name = "colDetailOption007";
			this.colDetailOption007.OptionsColumn.AllowEdit = false;
			this.colDetailOption007.OptionsColumn.AllowFocus = false;
			this.colDetailOption007.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption008
			// 
			this.colDetailOption008.FieldName = "DetailOption008";
			this.colDetailOption008.Name = "colDetailOption008";
			this.colDetailOption008.OptionsColumn.AllowEdit = false;
			this.colDetailOption008.OptionsColumn.AllowFocus = false;
			this.colDetailOption008.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption009
			// 
			this.colDetailOption009.FieldName = "DetailOption009";
			this.colDetailOption009.Name = "colDetailOption009";
			this.colDetailOption009.OptionsColumn.AllowEdit = false;
			this.colDetailOption009.OptionsColumn.AllowFocus = false;
			this.colDetailOption009.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption010
			// 
			this.colDetailOption010.FieldName = "DetailOption010";
			this.colDetailOption010.Name = "colDetailOption010";
			this.colDetailOption010.OptionsColumn.AllowEdit = false;
			this.colDetailOption010.OptionsColumn.AllowFocus = false;
			this.colDetailOption010.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption011
			// 
			this.colDetailOption011.FieldName = "DetailOption011";
			this.colDetailOption011.Name = "colDetailOption011";
			this.colDetailOption011.OptionsColumn.AllowEdit = false;
			this.colDetailOption011.OptionsColumn.AllowFocus = false;
			this.colDetailOption011.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption012
			// 
			this.colDetailOption012.FieldName = "DetailOption012";
			this.colDetailOption012.Name = "colDetailOption012";
			this.colDetailOption012.OptionsColumn.AllowEdit = false;
			this.colDetailOption012.OptionsColumn.AllowFocus = false;
			this.colDetailOption012.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption013
			// 
			this.colDetailOption013.FieldName = "DetailOption013";
			this.colDetailOption013.Name = "colDetailOption013";
			this.colDetailOption013.OptionsColumn.AllowEdit = false;
			this.colDetailOption013.OptionsColumn.AllowFocus = false;
			this.colDetailOption013.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption014
			// 
			this.colDetailOption014.FieldName = "DetailOption014";
			this.colDetailOption014.Name = "colDetailOption014";
			this.colDetailOption014.OptionsColumn.AllowEdit = false;
			this.colDetailOption014.OptionsColumn.AllowFocus = false;
			this.colDetailOption014.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOption015
			// 
			this.colDetailOption015.FieldName = "DetailOption015";
			this.colDetailOption015.Name = "colDetailOption015";
			this.colDetailOption015.OptionsColumn.AllowEdit = false;
			this.colDetailOption015.OptionsColumn.AllowFocus = false;
			this.colDetailOption015.OptionsColumn.ReadOnly = true;
			// 
			// colUnitOfMeasureConversion
			// 
			this.colUnitOfMeasureConversion.FieldName = "UnitOfMeasureConversion";
			this.colUnitOfMeasureConversion.Name = "colUnitOfMeasureConversion";
			this.colUnitOfMeasureConversion.OptionsColumn.AllowEdit = false;
			this.colUnitOfMeasureConversion.OptionsColumn.AllowFocus = false;
			this.colUnitOfMeasureConversion.OptionsColumn.ReadOnly = true;
			// 
			// colUnitOfMeasure
			// 
			this.colUnitOfMeasure.FieldName = "UnitOfMeasure";
			this.colUnitOfMeasure.Name = "colUnitOfMeasure";
			this.colUnitOfMeasure.OptionsColumn.AllowEdit = false;
			this.colUnitOfMeasure.OptionsColumn.AllowFocus = false;
			this.colUnitOfMeasure.OptionsColumn.ReadOnly = true;
			// 
			// colTaxFlag
			// 
			this.colTaxFlag.FieldName = "TaxFlag";
			this.colTaxFlag.Name = "colTaxFlag";
			this.colTaxFlag.OptionsColumn.AllowEdit = false;
			this.colTaxFlag.OptionsColumn.AllowFocus = false;
			this.colTaxFlag.OptionsColumn.ReadOnly = true;
			// 
			// colUOMSet
			// 
			this.colUOMSet.FieldName = "UOMSet";
			this.colUOMSet.Name = "colUOMSet";
			this.colUOMSet.OptionsColumn.AllowEdit = false;
			this.colUOMSet.OptionsColumn.AllowFocus = false;
			this.colUOMSet.OptionsColumn.ReadOnly = true;
			// 
			// colDetailParameter
			// 
			this.colDetailParameter.Caption = "Qty to Print";
			this.colDetailParameter.ColumnEdit = this.editQtyToPrint;
			this.colDetailParameter.FieldName = "DetailParameter";
			this.colDetailParameter.Name = "colDetailParameter";
			this.colDetailParameter.Visible = true;
			this.colDetailParameter.VisibleIndex = 3;
			// 
			// editQtyToPrint
			// 
			this.editQtyToPrint.AutoHeight = false;
			this.editQtyToPrint.Mask.EditMask = "f0";
			this.editQtyToPrint.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.editQtyToPrint.Name = "editQtyToPrint";
			// 
			// colServiceDate
			// 
			this.colServiceDate.FieldName = "ServiceDate";
			this.colServiceDate.Name = "colServiceDate";
			this.colServiceDate.OptionsColumn.AllowEdit = false;
			this.colServiceDate.OptionsColumn.AllowFocus = false;
			this.colServiceDate.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum001
			// 
			this.colDetailOptionNum001.FieldName = "DetailOptionNum001";
			this.colDetailOptionNum001.Name = "colDetailOptionNum001";
			this.colDetailOptionNum001.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum001.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum001.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum002
			// 
			this.colDetailOptionNum002.FieldName = "DetailOptionNum002";
			this.colDetailOptionNum002.Name = "colDetailOptionNum002";
			this.colDetailOptionNum002.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum002.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum002.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum003
			// 
			this.colDetailOptionNum003.FieldName = "DetailOptionNum003";
			this.colDetailOptionNum003.Name = "colDetailOptionNum003";
			this.colDetailOptionNum003.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum003.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum003.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum004
			// 
			this.colDetailOptionNum004.FieldName = "DetailOptionNum004";
			this.colDetailOptionNum004.Name = "colDetailOptionNum004";
			this.colDetailOptionNum004.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum004.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum004.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum005
			// 
			this.colDetailOptionNum005.FieldName = "DetailOptionNum005";
			this.colDetailOptionNum005.Name = "colDetailOptionNum005";
			this.colDetailOptionNum005.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum005.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum005.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum006
			// 
			this.colDetailOptionNum006.FieldName = "DetailOptionNum006";
			this.colDetailOptionNum006.Name = "colDetailOptionNum006";
			this.colDetailOptionNum006.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum006.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum006.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum007
			// 
			this.colDetailOptionNum007.FieldName = "DetailOptionNum007";
			this.colDetailOptionNum007.Name = "colDetailOptionNum007";
			this.colDetailOptionNum007.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum007.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum007.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum008
			// 
			this.colDetailOptionNum008.FieldName = "DetailOptionNum008";
			this.colDetailOptionNum008.Name = "colDetailOptionNum008";
			this.colDetailOptionNum008.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum008.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum008.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum009
			// 
			this.colDetailOptionNum009.FieldName = "DetailOptionNum009";
			this.colDetailOptionNum009.Name = "colDetailOptionNum009";
			this.colDetailOptionNum009.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum009.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum009.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum010
			// 
			this.colDetailOptionNum010.FieldName = "DetailOptionNum010";
			this.colDetailOptionNum010.Name = "colDetailOptionNum010";
			this.colDetailOptionNum010.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum010.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum010.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum011
			// 
			this.colDetailOptionNum011.FieldName = "DetailOptionNum011";
			this.colDetailOptionNum011.Name = "colDetailOptionNum011";
			this.colDetailOptionNum011.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum011.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum011.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum012
			// 
			this.colDetailOptionNum012.FieldName = "DetailOptionNum012";
			this.colDetailOptionNum012.Name = "colDetailOptionNum012";
			this.colDetailOptionNum012.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum012.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum012.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum013
			// 
			this.colDetailOptionNum013.FieldName = "DetailOptionNum013";
			this.colDetailOptionNum013.Name = "colDetailOptionNum013";
			this.colDetailOptionNum013.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum013.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum013.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum014
			// 
			this.colDetailOptionNum014.FieldName = "DetailOptionNum014";
			this.colDetailOptionNum014.Name = "colDetailOptionNum014";
			this.colDetailOptionNum014.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum014.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum014.OptionsColumn.ReadOnly = true;
			// 
			// colDetailOptionNum015
			// 
			this.colDetailOptionNum015.FieldName = "DetailOptionNum015";
			this.colDetailOptionNum015.Name = "colDetailOptionNum015";
			this.colDetailOptionNum015.OptionsColumn.AllowEdit = false;
			this.colDetailOptionNum015.OptionsColumn.AllowFocus = false;
			this.colDetailOptionNum015.OptionsColumn.ReadOnly = true;
			// 
			// colItemIsActive
			// 
			this.colItemIsActive.FieldName = "ItemIsActive";
			this.colItemIsActive.Name = "colItemIsActive";
			this.colItemIsActive.OptionsColumn.AllowEdit = false;
			this.colItemIsActive.OptionsColumn.AllowFocus = false;
			this.colItemIsActive.OptionsColumn.ReadOnly = true;
			// 
			// colItemManPartNumber
			// 
			this.colItemManPartNumber.FieldName = "ItemManPartNumber";
			this.colItemManPartNumber.Name = "colItemManPartNumber";
			this.colItemManPartNumber.OptionsColumn.AllowEdit = false;
			this.colItemManPartNumber.OptionsColumn.AllowFocus = false;
			this.colItemManPartNumber.OptionsColumn.ReadOnly = true;
			// 
			// colItemType
			// 
			this.colItemType.FieldName = "ItemType";
			this.colItemType.Name = "colItemType";
			this.colItemType.OptionsColumn.AllowEdit = false;
			this.colItemType.OptionsColumn.AllowFocus = false;
			this.colItemType.OptionsColumn.ReadOnly = true;
			// 
			// colItemSalesDescription
			// 
			this.colItemSalesDescription.FieldName = "ItemSalesDescription";
			this.colItemSalesDescription.Name = "colItemSalesDescription";
			this.colItemSalesDescription.OptionsColumn.AllowEdit = false;
			this.colItemSalesDescription.OptionsColumn.AllowFocus = false;
			this.colItemSalesDescription.OptionsColumn.ReadOnly = true;
			// 
			// colItemSalesPrice
			// 
			this.colItemSalesPrice.FieldName = "ItemSalesPrice";
			this.colItemSalesPrice.Name = "colItemSalesPrice";
			this.colItemSalesPrice.OptionsColumn.AllowEdit = false;
			this.colItemSalesPrice.OptionsColumn.AllowFocus = false;
			this.colItemSalesPrice.OptionsColumn.ReadOnly = true;
			// 
			// colItemIncomeAccount
			// 
			this.colItemIncomeAccount.FieldName = "ItemIncomeAccount";
			this.colItemIncomeAccount.Name = "colItemIncomeAccount";
			this.colItemIncomeAccount.OptionsColumn.AllowEdit = false;
			this.colItemIncomeAccount.OptionsColumn.AllowFocus = false;
			this.colItemIncomeAccount.OptionsColumn.ReadOnly = true;
			// 
			// colItemPurchaseDescription
			// 
			this.colItemPurchaseDescription.FieldName = "ItemPurchaseDescription";
			this.colItemPurchaseDescription.Name = "colItemPurchaseDescription";
			this.colItemPurchaseDescription.OptionsColumn.AllowEdit = false;
			this.colItemPurchaseDescription.OptionsColumn.AllowFocus = false;
			this.colItemPurchaseDescription.OptionsColumn.ReadOnly = true;
			// 
			// colItemCost
			// 
			this.colItemCost.FieldName = "ItemCost";
			this.colItemCost.Name = "colItemCost";
			this.colItemCost.OptionsColumn.AllowEdit = false;
			this.colItemCost.OptionsColumn.AllowFocus = false;
			this.colItemCost.OptionsColumn.ReadOnly = true;
			// 
			// colItemCOGSAccount
			// 
			this.colItemCOGSAccount.FieldName = "ItemCOGSAccount";
			this.colItemCOGSAccount.Name = "colItemCOGSAccount";
			this.colItemCOGSAccount.OptionsColumn.AllowEdit = false;
			this.colItemCOGSAccount.OptionsColumn.AllowFocus = false;
			this.colItemCOGSAccount.OptionsColumn.ReadOnly = true;
			// 
			// colItemPreferredVendor
			// 
			this.colItemPreferredVendor.FieldName = "ItemPreferredVendor";
			this.colItemPreferredVendor.Name = "colItemPreferredVendor";
			this.colItemPreferredVendor.OptionsColumn.AllowEdit = false;
			this.colItemPreferredVendor.OptionsColumn.AllowFocus = false;
			this.colItemPreferredVendor.OptionsColumn.ReadOnly = true;
			// 
			// colItemAssetAccount
			// 
			this.colItemAssetAccount.FieldName = "ItemAssetAccount";
			this.colItemAssetAccount.Name = "colItemAssetAccount";
			this.colItemAssetAccount.OptionsColumn.AllowEdit = false;
			this.colItemAssetAccount.OptionsColumn.AllowFocus = false;
			this.colItemAssetAccount.OptionsColumn.ReadOnly = true;
			// 
			// colItemReorderBuildPoint
			// 
			this.colItemReorderBuildPoint.FieldName = "ItemReorderBuildPoint";
			this.colItemReorderBuildPoint.Name = "colItemReorderBuildPoint";
			this.colItemReorderBuildPoint.OptionsColumn.AllowEdit = false;
			this.colItemReorderBuildPoint.OptionsColumn.AllowFocus = false;
			this.colItemReorderBuildPoint.OptionsColumn.ReadOnly = true;
			// 
			// colItemQuantityOnHand
			// 
			this.colItemQuantityOnHand.FieldName = "ItemQuantityOnHand";
			this.colItemQuantityOnHand.Name = "colItemQuantityOnHand";
			this.colItemQuantityOnHand.OptionsColumn.AllowEdit = false;
			this.colItemQuantityOnHand.OptionsColumn.AllowFocus = false;
			this.colItemQuantityOnHand.OptionsColumn.ReadOnly = true;
			// 
			// colItemAverageCost
			// 
			this.colItemAverageCost.FieldName = "ItemAverageCost";
			this.colItemAverageCost.Name = "colItemAverageCost";
			this.colItemAverageCost.OptionsColumn.AllowEdit = false;
			this.colItemAverageCost.OptionsColumn.AllowFocus = false;
			this.colItemAverageCost.OptionsColumn.ReadOnly = true;
			// 
			// colItemQuantityOnOrder
			// 
			this.colItemQuantityOnOrder.FieldName = "ItemQuantityOnOrder";
			this.colItemQuantityOnOrder.Name = "colItemQuantityOnOrder";
			this.colItemQuantityOnOrder.OptionsColumn.AllowEdit = false;
			this.colItemQuantityOnOrder.OptionsColumn.AllowFocus = false;
			this.colItemQuantityOnOrder.OptionsColumn.ReadOnly = true;
			// 
			// colItemQuantityOnSalesOrder
			// 
			this.colItemQuantityOnSalesOrder.FieldName = "ItemQuantityOnSalesOrder";
			this.colItemQuantityOnSalesOrder.Name = "colItemQuantityOnSalesOrder";
			this.colItemQuantityOnSalesOrder.OptionsColumn.AllowEdit = false;
			this.colItemQuantityOnSalesOrder.OptionsColumn.AllowFocus = false;
			this.colItemQuantityOnSalesOrder.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption001
			// 
			this.colItemOption001.FieldName = "ItemOption001";
			this.colItemOption001.Name = "colItemOption001";
			this.colItemOption001.OptionsColumn.AllowEdit = false;
			this.colItemOption001.OptionsColumn.AllowFocus = false;
			this.colItemOption001.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption002
			// 
			this.colItemOption002.FieldName = "ItemOption002";
			this.colItemOption002.Name = "colItemOption002";
			this.colItemOption002.OptionsColumn.AllowEdit = false;
			this.colItemOption002.OptionsColumn.AllowFocus = false;
			this.colItemOption002.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption003
			// 
			this.colItemOption003.FieldName = "ItemOption003";
			this.colItemOption003.Name = "colItemOption003";
			this.colItemOption003.OptionsColumn.AllowEdit = false;
			this.colItemOption003.OptionsColumn.AllowFocus = false;
			this.colItemOption003.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption004
			// 
			this.colItemOption004.FieldName = "ItemOption004";
			this.colItemOption004.Name = "colItemOption004";
			this.colItemOption004.OptionsColumn.AllowEdit = false;
			this.colItemOption004.OptionsColumn.AllowFocus = false;
			this.colItemOption004.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption005
			// 
			this.colItemOption005.FieldName = "ItemOption005";
			this.colItemOption005.Name = "colItemOption005";
			this.colItemOption005.OptionsColumn.AllowEdit = false;
			this.colItemOption005.OptionsColumn.AllowFocus = false;
			this.colItemOption005.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption006
			// 
			this.colItemOption006.FieldName = "ItemOption006";
			this.colItemOption006.Name = "colItemOption006";
			this.colItemOption006.OptionsColumn.AllowEdit = false;
			this.colItemOption006.OptionsColumn.AllowFocus = false;
			this.colItemOption006.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption007
			// 
			this.colItemOption007.FieldName = "ItemOption007";
			this.colItemOption007.Name = "colItemOption007";
			this.colItemOption007.OptionsColumn.AllowEdit = false;
			this.colItemOption007.OptionsColumn.AllowFocus = false;
			this.colItemOption007.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption008
			// 
			this.colItemOption008.FieldName = "ItemOption008";
			this.colItemOption008.Name = "colItemOption008";
			this.colItemOption008.OptionsColumn.AllowEdit = false;
			this.colItemOption008.OptionsColumn.AllowFocus = false;
			this.colItemOption008.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption009
			// 
			this.colItemOption009.FieldName = "ItemOption009";
			this.colItemOption009.Name = "colItemOption009";
			this.colItemOption009.OptionsColumn.AllowEdit = false;
			this.colItemOption009.OptionsColumn.AllowFocus = false;
			this.colItemOption009.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption010
			// 
			this.colItemOption010.FieldName = "ItemOption010";
			this.colItemOption010.Name = "colItemOption010";
			this.colItemOption010.OptionsColumn.AllowEdit = false;
			this.colItemOption010.OptionsColumn.AllowFocus = false;
			this.colItemOption010.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption011
			// 
			this.colItemOption011.FieldName = "ItemOption011";
			this.colItemOption011.Name = "colItemOption011";
			this.colItemOption011.OptionsColumn.AllowEdit = false;
			this.colItemOption011.OptionsColumn.AllowFocus = false;
			this.colItemOption011.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption012
			// 
			this.colItemOption012.FieldName = "ItemOption012";
			this.colItemOption012.Name = "colItemOption012";
			this.colItemOption012.OptionsColumn.AllowEdit = false;
			this.colItemOption012.OptionsColumn.AllowFocus = false;
			this.colItemOption012.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption013
			// 
			this.colItemOption013.FieldName = "ItemOption013";
			this.colItemOption013.Name = "colItemOption013";
			this.colItemOption013.OptionsColumn.AllowEdit = false;
			this.colItemOption013.OptionsColumn.AllowFocus = false;
			this.colItemOption013.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption014
			// 
			this.colItemOption014.FieldName = "ItemOption014";
			this.colItemOption014.Name = "colItemOption014";
			this.colItemOption014.OptionsColumn.AllowEdit = false;
			this.colItemOption014.OptionsColumn.AllowFocus = false;
			this.colItemOption014.OptionsColumn.ReadOnly = true;
			// 
			// colItemOption015
			// 
			this.colItemOption015.FieldName = "ItemOption015";
			this.colItemOption015.Name = "colItemOption015";
			this.colItemOption015.OptionsColumn.AllowEdit = false;
			this.colItemOption015.OptionsColumn.AllowFocus = false;
			this.colItemOption015.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum001
			// 
			this.colItemOptionNum001.FieldName = "ItemOptionNum001";
			this.colItemOptionNum001.Name = "colItemOptionNum001";
			this.colItemOptionNum001.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum001.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum001.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum002
			// 
			this.colItemOptionNum002.FieldName = "ItemOptionNum002";
			this.colItemOptionNum002.Name = "colItemOptionNum002";
			this.colItemOptionNum002.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum002.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum002.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum003
			// 
			this.colItemOptionNum003.FieldName = "ItemOptionNum003";
			this.colItemOptionNum003.Name = "colItemOptionNum003";
			this.colItemOptionNum003.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum003.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum003.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum004
			// 
			this.colItemOptionNum004.FieldName = "ItemOptionNum004";
			this.colItemOptionNum004.Name = "colItemOptionNum004";
			this.colItemOptionNum004.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum004.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum004.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum005
			// 
			this.colItemOptionNum005.FieldName = "ItemOptionNum005";
			this.colItemOptionNum005.Name = "colItemOptionNum005";
			this.colItemOptionNum005.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum005.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum005.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum006
			// 
			this.colItemOptionNum006.FieldName = "ItemOptionNum006";
			this.colItemOptionNum006.Name = "colItemOptionNum006";
			this.colItemOptionNum006.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum006.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum006.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum007
			// 
			this.colItemOptionNum007.FieldName = "ItemOptionNum007";
			this.colItemOptionNum007.Name = "colItemOptionNum007";
			this.colItemOptionNum007.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum007.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum007.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum008
			// 
			this.colItemOptionNum008.FieldName = "ItemOptionNum008";
			this.colItemOptionNum008.Name = "colItemOptionNum008";
			this.colItemOptionNum008.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum008.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum008.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum009
			// 
			this.colItemOptionNum009.FieldName = "ItemOptionNum009";
			this.colItemOptionNum009.Name = "colItemOptionNum009";
			this.colItemOptionNum009.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum009.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum009.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum010
			// 
			this.colItemOptionNum010.FieldName = "ItemOptionNum010";
			this.colItemOptionNum010.Name = "colItemOptionNum010";
			this.colItemOptionNum010.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum010.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum010.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum011
			// 
			this.colItemOptionNum011.FieldName = "ItemOptionNum011";
			this.colItemOptionNum011.Name = "colItemOptionNum011";
			this.colItemOptionNum011.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum011.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum011.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum012
			// 
			this.colItemOptionNum012.FieldName = "ItemOptionNum012";
			this.colItemOptionNum012.Name = "colItemOptionNum012";
			this.colItemOptionNum012.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum012.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum012.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum013
			// 
			this.colItemOptionNum013.FieldName = "ItemOptionNum013";
			this.colItemOptionNum013.Name = "colItemOptionNum013";
			this.colItemOptionNum013.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum013.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum013.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum014
			// 
			this.colItemOptionNum014.FieldName = "ItemOptionNum014";
			this.colItemOptionNum014.Name = "colItemOptionNum014";
			this.colItemOptionNum014.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum014.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum014.OptionsColumn.ReadOnly = true;
			// 
			// colItemOptionNum015
			// 
			this.colItemOptionNum015.FieldName = "ItemOptionNum015";
			this.colItemOptionNum015.Name = "colItemOptionNum015";
			this.colItemOptionNum015.OptionsColumn.AllowEdit = false;
			this.colItemOptionNum015.OptionsColumn.AllowFocus = false;
			this.colItemOptionNum015.OptionsColumn.ReadOnly = true;
			// 
			// AlvoLiaSalesLine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(494, 370);
			this.Controls.Add(this.dgOrders);
			this.Controls.Add(this.btnPrintSelected);
			this.Controls.Add(this.btnPrintAll);
			this.Name = "AlvoLiaSalesLine";
			this.helpBaseForm.SetShowHelp(this, true);
			this.Text = "Order Details";
			this.Load += new System.EventHandler(this.AlvoLiaSalesLine_Load);
			this.Controls.SetChildIndex(this.btnPrintAll, 0);
			this.Controls.SetChildIndex(this.btnPrintSelected, 0);
			this.Controls.SetChildIndex(this.dgOrders, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsDisplayOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editQtyToPrint)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Parameterless constructor used only by the forms designer. It leaves the order,
		/// parameters and count type unset.
		/// </summary>
		private AlvoLiaSalesLine()
			: base()
		{
			// No parmlet is set here, unlike the public constructor.
			InitializeComponent();
		}
		/// <summary>
		/// Public constructor to be called by external implementations
		/// </summary>
		public AlvoLiaSalesLine(AlvoLiaParmCommon inParm, DALROTIXQuickInvoice.InvoiceDataRow inRow, 
									enObjectType inLabelOrderType, string inLabelCountType)
		{
			// The controls must exist before SetParmlet below, which is handed dgOrders.
			InitializeComponent();

			companyParm				= inParm;
			orderRow				= inRow;
			// Kept as passed; a null value makes Load add no detail rows, so the grid stays empty.
			labelCountType			= inLabelCountType;

			LabelOrderType			= inLabelOrderType;

			// Create the parmlet
			SetParmlet(new ParmletGridAdv("LabelSalesLine", companyParm.ApplicationParm, dgOrders, this));
		}
		/// <summary>
		/// Populate the dialog from the order
		/// </summary>
		private void AlvoLiaSalesLine_Load(object sender, System.EventArgs e)
		{
			dtaOrder.OrderDataRow		dataOrigin;
			int							detailIndex;
			DALROTIX.Quick.OrderDetail		detailOrder;
			int							labelQty;
			string						counter;
			SortedList<string, SerialNumber>	serialList;

			// An exception from Find or from building rows is shown in an error dialog; if it
			// comes before the buttons are enabled, they stay disabled.
			try
			{
				// The title shows the document's reference number and customer so the user can
				// confirm which order was loaded.
				this.Text = String.Format("Order details for {0} ({1})", 
											orderRow.RefNumber,
											orderRow.CustomerFullName);

				// Each handled type creates its own order class on the active session, and Find
				// below loads the transaction into it.
				switch (LabelOrderType)
				{
					case DALROTIX.Quick.enObjectType.Estimate:
						workingOrder		= new DALROTIX.Quick.Estimate(DALROTIX.Quick.Session.ActiveSession);
						break;

					case DALROTIX.Quick.enObjectType.SalesOrder:
						workingOrder		= new DALROTIX.Quick.SalesOrder(DALROTIX.Quick.Session.ActiveSession);
						break;

					case DALROTIX.Quick.enObjectType.Invoice:
						workingOrder		= new DALROTIX.Quick.Invoice(DALROTIX.Quick.Session.ActiveSession);
						break;

					case DALROTIX.Quick.enObjectType.CreditMemo:
						workingOrder		= new DALROTIX.Quick.CreditMemo(DALROTIX.Quick.Session.ActiveSession);
						break;

					case DALROTIX.Quick.enObjectType.SalesReceipt:
						workingOrder		= new DALROTIX.Quick.SalesReceipt(DALROTIX.Quick.Session.ActiveSession);
						break;

					case DALROTIX.Quick.enObjectType.PurchaseOrder:
						workingOrder		= new DALROTIX.Quick.PurchaseOrder(DALROTIX.Quick.Session.ActiveSession);
						break;

					// Returning here leaves workingOrder unset and the print buttons disabled.
					default:
						// The message names the enum value that was not handled.
						DALROTIXError.Warning(string.Format("Invalid order type: {0}", LabelOrderType));

						return;
				}


				// Searches by transaction ID with detail lines included; a false result only shows
				// a warning, so the buttons stay disabled.
				if (workingOrder.Find(	new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.QuickbooksTxnID, orderRow.OrderID),
										new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.ShowDetail),
										new DALROTIX.Quick.Filter(new DALROTIXGuidCustom())))
				{
					// This replaces the designer's dataset instance, so the grid is re-bound to
					// the new DetailData table further down. Without that it would keep showing
					// the old, empty dataset.
					dsDisplayOrder						= new dtaOrder();
					
					// Save a copy of the order
					dataOrigin							= this.dsDisplayOrder.OrderData.NewOrderDataRow();
					// Only the ID is copied into the order row; each detail line gets the same ID
					// through detailOrder.OrderID below.
					dataOrigin.OrderID					= workingOrder.ID;
					this.dsDisplayOrder.OrderData.Rows.Add(dataOrigin);

					// Save details
					if (labelCountType != null && workingOrder != null) 
					{
						// detailIndex is zero-based here, but DetailRow receives detailIndex + 1,
						// so the first line is numbered 1.
						for (detailIndex = 0; detailIndex < workingOrder.DetailLines.Count; detailIndex++ )
						{
							detailOrder = (DALROTIX.Quick.OrderDetail)workingOrder.DetailLines[detailIndex];
							// Copied onto every line in every mode, not only in Label mode.
							detailOrder.SetCustomFieldMaps(workingOrder.GetCustomFieldMaps());
							// Stamps the line with the order's ID before DetailRow builds a grid
							// row from it.
							detailOrder.OrderID	= workingOrder.ID;

							// Create serial number lines
							if (labelCountType == "Serial")
							{
								// In serial mode each serial number gets its own grid row with a
								// count of 1. A line with no serial numbers gets no rows and so
								// prints nothing.
								serialList		= DALROTIX.SerialNumber.List(detailOrder.SerialNumber);

								// A SortedList enumerates by key, so the serial rows of one line
								// come out in key order.
								foreach (KeyValuePair<string, DALROTIX.SerialNumber> snEntry in serialList)
								{
									// A null from DetailRow skips that serial number without
									// adding a row.
									dtaOrder.DetailDataRow	detailSerial = OrderManage.DetailRow(this.dsDisplayOrder, 
										detailOrder, detailIndex + 1);
				
									if (detailSerial != null)
									{
										// The starting count of "1" can still be changed by the
										// user in the grid before printing.
										detailSerial.SerialNumber		= snEntry.Key;
										detailSerial.DetailParameter	= "1";
										this.dsDisplayOrder.DetailData.Rows.Add(detailSerial);
									}
								}
							}
							else
							{
								dtaOrder.DetailDataRow	detailOne = OrderManage.DetailRow(this.dsDisplayOrder, 
									detailOrder, detailIndex + 1);
				
								// A null row skips the whole line, so it gets no grid row and no
								// labels.
								if (detailOne != null)
								{
									// Check counter
									labelQty			= (int)detailOrder.Quantity;

									// The starting count is the line quantity cast to int, which
									// drops any fraction (2.7 becomes 2); any mode other than
									// Label and One keeps this value.
									if (labelCountType == "Label")
									{
										// The custom field maps set above must be in place before
										// this read of the configured label-quantity field.
										counter			= detailOrder.getField(companyParm.LabelQuantity.mapClassification());

										// A numeric field value replaces the quantity. A
										// non-numeric value keeps the quantity unless QLimit is
										// enabled, in which case only "Q" (any case) keeps it and
										// anything else gives 0.
										if (DALROTIXConvert.IsNumeric(counter))
										{
											// Example: a field value of "4" on a line with
											// quantity 10 gives a count of 4.
											labelQty	= DALROTIXConvert.Int(counter);
										}
										else if (companyParm.QLimit.Enabled && counter.ToUpper() != "Q")
										{
											// Example with QLimit on: "q" keeps the quantity and
											// "none" gives 0; with QLimit off, both keep the
											// quantity.
											labelQty	= 0;
										}
									}
									else if (labelCountType == "One")
									{
										// One mode ignores the quantity, so every line that gets a
										// row starts with a count of 1.
										labelQty		= 1;
									}

									// Zero and negative counts are stored as 0, and ProcessRows
									// adds no labels for them.
									if (labelQty < 1)
										labelQty		= 0;

									// Stored as text because DetailParameter is a string;
									// ProcessRows converts it back to an int.
									detailOne.DetailParameter						= labelQty.ToString();
									this.dsDisplayOrder.DetailData.Rows.Add(detailOne);
								}
							}
						}
					}

					// Display rows
					dgOrders.DataSource					= this.dsDisplayOrder;

					// The print buttons start disabled and are enabled only here, after the order
					// is found. The print path relies on this because it reads workingOrder.ID.
					btnPrintAll.Enabled					= btnPrintSelected.Enabled		= true;
				}
				else
				{
					// The warning shows RefNumber, not the transaction ID used in the search.
					DALROTIXError.Warning(string.Format("Cannot find order {0}", orderRow.RefNumber));
				}
			}
			catch(Exception ee)
			{
				using (DALROTIXError err = new DALROTIXError(ee))
				{
					err.ShowDialog();
				}
			}
		}
		// Print all / selected
		private void printOrders(bool all)
		{
			// This index is passed by reference through every row of one print run.
			int							detailIndex			= 0;
			// Rows are read from the main view rather than from the dataset, so the rows printed
			// follow what the grid currently holds.
			DevExpress.XtraGrid.Views.Grid.GridView	gridview	= (DevExpress.XtraGrid.Views.Grid.GridView)this.dgOrders.MainView;

			// A new manager is built for every print, so each print fills its own label data.
			labelManager									= new MasterOrderManage(companyParm);

			// If the order cannot be found, nothing is printed and no message is shown.
			if (!labelManager.FindOrder(LabelOrderType, workingOrder.ID))
				return;

			// An exception from reading or casting a grid row, or from the count conversion in
			// ProcessRows, lands here and stops the whole print. An exception inside ProcessRows'
			// own loop only ends that row.
			try
			{
				// all is true for Print All and false for Print Selected.
				if (all)
				{
					// Row handles from 0 to RowCount-1 follow the grid's current sort and filter,
					// so labels come out in the order shown.
					for (int i=0; i < gridview.RowCount; i++)
					{
						ProcessRows(gridview.GetDataRow(i), ref detailIndex);
					}
				}
				else
				{
					// With nothing selected no labels are added, and the user gets the "No labels
					// to print" message.
					foreach (int viewRow in gridview.GetSelectedRows())
					{
						ProcessRows(gridview.GetDataRow(viewRow), ref detailIndex);
					}
				}
			}
			catch (Exception error)
			{
				using (DALROTIXError err	= new DALROTIXError("Label Error", error))
				{
					err.ShowDialog();
				}

				// Nothing is printed after such an error, even if some labels were already added
				// in this run.
				return;
			}
   
			// Do printing
			if (labelManager.Database.LabelData.Count  > 0)
			{
				// Each of the five report objects is created fresh for this print and wrapped
				// below with its own report name under the SAL prefix.
				lblSalesLaser5160		reportLblSalesLaser5160		= new lblSalesLaser5160();
				lblSalesLaser5162		reportLblSalesLaser5162		= new lblSalesLaser5162();
				lblSalesLaser5167		reportLblSalesLaser5167		= new lblSalesLaser5167();
				lblSalesLaser6490		reportLblSalesLaser6490		= new lblSalesLaser6490();
				lblSalesZebra2X4		reportLblSalesZebra2X4		= new lblSalesZebra2X4();

				// All five label layouts are handed to the print dialog so the user can pick the
				// sheet or printer format.
				DALROTIXReportExpress		exportLblSalesLaser5160		= new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, 
					AlvoLiaParmCommon.RepNameSALLaser5160, companyParm, reportLblSalesLaser5160);
				DALROTIXReportExpress		exportLblSalesLaser5162		= new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, 
					AlvoLiaParmCommon.RepNameSALLaser5162, companyParm, reportLblSalesLaser5162);
				DALROTIXReportExpress		exportLblSalesLaser5167		= new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, 
					AlvoLiaParmCommon.RepNameSALLaser5167, companyParm, reportLblSalesLaser5167);
				DALROTIXReportExpress		exportLblSalesLaser6490		= new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, 
					AlvoLiaParmCommon.RepNameSALLaser6490, companyParm, reportLblSalesLaser6490);
				DALROTIXReportExpress		exportLblSalesZebra2X4		= new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixSAL, 
					AlvoLiaParmCommon.RepNameSALZebra2X4, companyParm, reportLblSalesZebra2X4);
                
				// The dialog gets the label data from labelManager and the ImmediatePrint mode,
				// and it is disposed when closed.
				using (DALROTIXReportEdit printer = new DALROTIXReportEdit(AlvoLiaParmCommon.PrefixSAL, 
									enReportPrint.ImmediatePrint,
									labelManager.Database, companyParm,
									exportLblSalesLaser5160, exportLblSalesLaser5162, exportLblSalesLaser5167,
									exportLblSalesLaser6490, exportLblSalesZebra2X4))
				{
					printer.ShowDialog();
				}
			}
			else
			{
				// Reached, for example, when every chosen row has a count of 0 or less, or when no
				// row is selected or shown.
				DALROTIXError.Info("No labels to print");
			}
		}
		/// <summary>
		/// Adds one label per unit of the row's edited count, each tagged with its position out of
		/// the total. For example, a count of 3 gives "1/3", "2/3" and "3/3".
		/// </summary>
		private void ProcessRows(DataRow workingRow, ref int orderindex)
		{
			int					detailLabel;
			// The cast expects a DetailData row. Any other row type throws here, outside this
			// method's try, so printOrders' catch ends the print.
			dtaOrder.DetailDataRow row				= (dtaOrder.DetailDataRow)workingRow;

			// DetailParameter holds the user-edited count. The grid's f0 numeric mask keeps it to
			// whole numbers.
			detailLabel	= DALROTIXConvert.Int(row.DetailParameter);

			try
			{
				// This check also stops any negative value left in the edited text from adding
				// labels.
				if (detailLabel > 0)
				{
					for (int j = 0; j < detailLabel; j++)
					{
						// orderindex is passed on as received; this method does not change it, so
						// the caller's index is the same for every row.
						labelManager.AddDetailRow(row, orderindex, String.Format("{0}/{1}", j + 1, detailLabel));
					}
				}
			}
			catch (Exception error)
			{
				using (DALROTIXError err = new DALROTIXError("Cannot add detail line", error))
				{
					// After the dialog, the remaining labels of this row are skipped and
					// printOrders moves on to the next row.
					err.ShowDialog();
				}
			}
		}
		// Print all forms
		private void btnPrintAll_Click(object sender, System.EventArgs e)
		{
			// Prints labels for every row currently in the grid view.
			printOrders(true);
		}
		// Print selected forms
		private void btnPrintSelected_Click(object sender, System.EventArgs e)
		{
			// Prints labels only for the highlighted grid rows.
			printOrders(false);
		}
	}
}
