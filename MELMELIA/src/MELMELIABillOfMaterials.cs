/*
 * A Windows Forms screen lists assembly items in a DevExpress grid and lets the user act on the
 * selected row: show its structure, open a requirements view for a chosen quantity, or report how
 * many can be built. On load the grid is filled from the current session's assembly data, and the
 * Refresh menu later reloads it through a different query. Each of the three actions reads the
 * selected row's FullName through gridSelection, looks the record up by that name, and hands the
 * found object to another form or a message box. The radio group chooses the explosion level and
 * switches which controls are enabled, while the shared companyParm object carries session,
 * options and the report note into every form this one opens.
 */
namespace DALROTIX
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraGrid.Views.Grid;
	using DALROTIX.Quick;

	/// <summary>
	/// Bill of materials form.
	/// </summary>
	public class MELMELIABillOfMaterials : BaseIIForm
	{
		private DevExpress.XtraGrid.GridControl dgAssemblyList;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewBOM;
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
		private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnHand;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSalesOrder;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
		/// <summary>
		/// Replaced as a whole on load and on refresh, so the grid's DataSource has to be rebound
		/// to the new dataset's ItemData each time or it keeps showing the old table.
		/// </summary>
		private DALROTIXQuickItem dsAssemblyList;
	private DevExpress.XtraEditors.TextEdit txtNote;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.RadioGroup radExplosion;
		private DevExpress.XtraEditors.SimpleButton btnRequirement;
		private DevExpress.XtraEditors.SimpleButton btnDisplay;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.TextEdit txtQuantity;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit chkUseSubs;
		private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colUnitOfMeasure;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxCode;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
		private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
		private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;

		/// <summary>
		/// Shared parameter object: it supplies the session, it is given to each form opened from
		/// here, and the report note is written into it.
		/// </summary>
		private DALROTIX.Quick.MELMELIAParmCommon companyParm;
		private DevExpress.XtraBars.Bar barBOM;
		private DevExpress.XtraBars.BarSubItem barBuild;
		private DevExpress.XtraBars.BarButtonItem barCount;
		private DevExpress.XtraBars.BarButtonItem barIssueBuild;
		private DevExpress.XtraBars.BarSubItem barItem;
		private DevExpress.XtraBars.BarButtonItem barRefresh;
		protected DevExpress.XtraBars.Bar MainMenu;
		#region  Constructors
		public MELMELIABillOfMaterials(DALROTIX.Quick.MELMELIAParmCommon inParm, string inhelp) : base(inhelp)
		{
			InitializeComponent();
			this.companyParm = inParm;
			// Index 1 is the "Full Level" item, so the form opens on full explosion even though
			// the designer sets the edit value of index 0.
			this.radExplosion.SelectedIndex = 1;
			this.SetParmlet(new ParmletWindow[]{new ParmletGridAdv("MELMELIABillOfMaterials", companyParm.ApplicationParm , dgAssemblyList, this)});

			string[] message = {"With this form you can select Assembly items from the grid", 
								   " and either display them (in a tree structure), or generate", 
								   " a requirements list. The BUILD button will display a list ", 
								   " of the parts that are required to build the required quantity", 
								   " of the assembly, and if there isn't a shortage you can issue ", 
								   " a build."};
			// The base form shows this text as the form's help message.
			this.InfoMessage = message;
		}
		#endregion Constructors

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELMELIABillOfMaterials));
			this.dgAssemblyList = new DevExpress.XtraGrid.GridControl();
			this.dsAssemblyList = new DALROTIXQuickItem();
			this.gridViewBOM = new DevExpress.XtraGrid.Views.Grid.GridView();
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
			this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQuantityOnSalesOrder = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnitOfMeasure = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.txtNote = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.chkUseSubs = new DevExpress.XtraEditors.CheckEdit();
			this.radExplosion = new DevExpress.XtraEditors.RadioGroup();
			this.btnRequirement = new DevExpress.XtraEditors.SimpleButton();
			this.btnDisplay = new DevExpress.XtraEditors.SimpleButton();
			this.label1 = new System.Windows.Forms.Label();
			this.txtQuantity = new DevExpress.XtraEditors.TextEdit();
			this.barBOM = new DevExpress.XtraBars.Bar();
			this.barBuild = new DevExpress.XtraBars.BarSubItem();
			this.barCount = new DevExpress.XtraBars.BarButtonItem();
			this.barIssueBuild = new DevExpress.XtraBars.BarButtonItem();
			this.barItem = new DevExpress.XtraBars.BarSubItem();
			this.barRefresh = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgAssemblyList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAssemblyList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewBOM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkUseSubs.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radExplosion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseFormBarManager
			// 
			this.BaseFormBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.barBOM});
			this.BaseFormBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barBuild,
				this.barItem,
				this.barCount,
				this.barIssueBuild,
				this.barRefresh});
			this.BaseFormBarManager.MaxItemId = 22;
			// 
			// sbarStatus
			// 
			this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
			this.sbarStatus.OptionsBar.DrawDragBorder = false;
			this.sbarStatus.OptionsBar.UseWholeRow = true;
			// 
			// dgAssemblyList
			// 
			this.dgAssemblyList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgAssemblyList.DataSource = this.dsAssemblyList.ItemData;
			this.dgAssemblyList.EmbeddedNavigator.Name = "";
			this.dgAssemblyList.Location = new System.Drawing.Point(0, 28);
			this.dgAssemblyList.MainView = this.gridViewBOM;
			this.dgAssemblyList.Name = "dgAssemblyList";
			this.dgAssemblyList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemCheckEdit1});
			this.dgAssemblyList.Size = new System.Drawing.Size(473, 241);
			this.dgAssemblyList.TabIndex = 14;
			this.dgAssemblyList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewBOM});
			// 
			// dsAssemblyList
			// 
			this.dsAssemblyList.DataSetName = "DALROTIXQuickItem";
			this.dsAssemblyList.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsAssemblyList.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// gridViewBOM
			// 
			this.gridViewBOM.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colFullName,
				this.colSalesDescription,
				this.colPurchaseDescription,
				this.colIncomeAccount,
				this.colCOGSAccount,
				this.colAssetAccount,
				this.colPreferredVendor,
				this.colName,
				this.colIsActive,
				this.colAverageCost,
				this.colQuantityOnHand,
				this.colQuantityOnOrder,
				this.colQuantityOnSalesOrder,
				this.colSalesPrice,
				this.colManPartNumber,
				this.colUnitOfMeasure,
				this.colSalesTaxCode,
				this.colItemCost,
				this.colReorderBuildPoint,
				this.colItemOption001,
				this.colItemOption002,
				this.colItemOption003,
				this.colItemOption004,
				this.colItemOption005});
			this.gridViewBOM.GridControl = this.dgAssemblyList;
			this.gridViewBOM.Name = "gridViewBOM";
			this.gridViewBOM.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewBOM.OptionsBehavior.Editable = false;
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
			this.colSalesDescription.Caption = "SalesDescription";
			this.colSalesDescription.FieldName = "SalesDescription";
			this.colSalesDescription.Name = "colSalesDescription";
			this.colSalesDescription.Visible = true;
			this.colSalesDescription.VisibleIndex = 1;
			// 
			// colPurchaseDescription
			// 
			this.colPurchaseDescription.Caption = "PurchaseDescription";
			this.colPurchaseDescription.FieldName = "PurchaseDescription";
			this.colPurchaseDescription.Name = "colPurchaseDescription";
			// 
			// colIncomeAccount
			// 
			this.colIncomeAccount.Caption = "IncomeAccount";
			this.colIncomeAccount.FieldName = "IncomeAccount";
			this.colIncomeAccount.Name = "colIncomeAccount";
			// 
			// colCOGSAccount
			// 
			this.colCOGSAccount.Caption = "COGSAccount";
			this.colCOGSAccount.FieldName = "COGSAccount";
			this.colCOGSAccount.Name = "colCOGSAccount";
			// 
			// colAssetAccount
			// 
			this.colAssetAccount.Caption = "AssetAccount";
			this.colAssetAccount.FieldName = "AssetAccount";
			this.colAssetAccount.Name = "colAssetAccount";
			// 
			// colPreferredVendor
			// 
			this.colPreferredVendor.Caption = "PreferredVendor";
			this.colPreferredVendor.FieldName = "PreferredVendor";
			this.colPreferredVendor.Name = "colPreferredVendor";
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
			this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colIsActive.FieldName = "IsActive";
			this.colIsActive.Name = "colIsActive";
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// colAverageCost
			// 
			this.colAverageCost.Caption = "AverageCost";
			this.colAverageCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colAverageCost.FieldName = "AverageCost";
			this.colAverageCost.Name = "colAverageCost";
			// 
			// colQuantityOnHand
			// 
			this.colQuantityOnHand.Caption = "QuantityOnHand";
			this.colQuantityOnHand.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colQuantityOnHand.FieldName = "QuantityOnHand";
			this.colQuantityOnHand.Name = "colQuantityOnHand";
			// 
			// colQuantityOnOrder
			// 
			this.colQuantityOnOrder.Caption = "QuantityOnOrder";
			this.colQuantityOnOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colQuantityOnOrder.FieldName = "QuantityOnOrder";
			this.colQuantityOnOrder.Name = "colQuantityOnOrder";
			// 
			// colQuantityOnSalesOrder
			// 
			this.colQuantityOnSalesOrder.Caption = "QuantityOnSalesOrder";
			this.colQuantityOnSalesOrder.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.colQuantityOnSalesOrder.FieldName = "QuantityOnSalesOrder";
			this.colQuantityOnSalesOrder.Name = "colQuantityOnSalesOrder";
			// 
			// colSalesPrice
			// 
			this.colSalesPrice.Caption = "SalesPrice";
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
			// colSalesTaxCode
			// 
			this.colSalesTaxCode.Caption = "SalesTaxCode";
			this.colSalesTaxCode.FieldName = "SalesTaxCode";
			this.colSalesTaxCode.Name = "colSalesTaxCode";
			// 
			// colItemCost
			// 
			this.colItemCost.Caption = "ItemCost";
			this.colItemCost.FieldName = "ItemCost";
			this.colItemCost.Name = "colItemCost";
			// 
			// colReorderBuildPoint
			// 
			this.colReorderBuildPoint.Caption = "ReorderBuildPoint";
			this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
			this.colReorderBuildPoint.Name = "colReorderBuildPoint";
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
			// txtNote
			// 
			this.txtNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtNote.Location = new System.Drawing.Point(87, 364);
			this.txtNote.Name = "txtNote";
			this.txtNote.Size = new System.Drawing.Size(360, 20);
			this.txtNote.TabIndex = 23;
			this.txtNote.ToolTip = "This note will print in the footer of the reports";
			this.txtNote.TextChanged += new System.EventHandler(this.txtNote_TextChanged);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point(13, 364);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(74, 20);
			this.label2.TabIndex = 22;
			this.label2.Text = "Report Note:";
			// 
			// groupControl1
			// 
			this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.groupControl1.Controls.Add(this.chkUseSubs);
			this.groupControl1.Controls.Add(this.radExplosion);
			this.groupControl1.Location = new System.Drawing.Point(240, 282);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(207, 77);
			this.groupControl1.TabIndex = 21;
			this.groupControl1.Text = "Explosion Level";
			// 
			// chkUseSubs
			// 
			this.chkUseSubs.Location = new System.Drawing.Point(44, 59);
			this.chkUseSubs.Name = "chkUseSubs";
			this.chkUseSubs.Properties.Caption = "Use SubAssembly Balances";
			this.chkUseSubs.Size = new System.Drawing.Size(156, 19);
			toolTipTitleItem1.Text = "SubAssembly Balances";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.chkUseSubs.SuperTip = superToolTip1;
			this.chkUseSubs.TabIndex = 1;
			// 
			// radExplosion
			// 
			this.radExplosion.EditValue = false;
			this.radExplosion.Location = new System.Drawing.Point(7, 21);
			this.radExplosion.Name = "radExplosion";
			this.radExplosion.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Single Level"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Full Level")});
			this.radExplosion.Size = new System.Drawing.Size(193, 35);
			this.radExplosion.TabIndex = 0;
			this.radExplosion.SelectedIndexChanged += new System.EventHandler(this.radExplosion_SelectedIndexChanged);
			// 
			// btnRequirement
			// 
			this.btnRequirement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRequirement.Location = new System.Drawing.Point(13, 324);
			this.btnRequirement.Name = "btnRequirement";
			this.btnRequirement.Size = new System.Drawing.Size(127, 20);
			this.btnRequirement.TabIndex = 20;
			this.btnRequirement.Text = "Build (Requirements)";
			this.btnRequirement.ToolTip = "Generate requirements list, build multiple level";
			this.btnRequirement.Click += new System.EventHandler(this.btnRequirement_Click);
			// 
			// btnDisplay
			// 
			this.btnDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDisplay.Location = new System.Drawing.Point(13, 303);
			this.btnDisplay.Name = "btnDisplay";
			this.btnDisplay.Size = new System.Drawing.Size(127, 20);
			this.btnDisplay.TabIndex = 19;
			this.btnDisplay.Text = "Display";
			this.btnDisplay.ToolTip = "Display the indented BOM, so you can print";
			this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(13, 282);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 20);
			this.label1.TabIndex = 18;
			this.label1.Text = "Quantity";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtQuantity
			// 
			this.txtQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtQuantity.EditValue = 1;
			this.txtQuantity.Location = new System.Drawing.Point(67, 282);
			this.txtQuantity.Name = "txtQuantity";
			this.txtQuantity.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtQuantity.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.txtQuantity.Properties.Mask.EditMask = "d";
			this.txtQuantity.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.txtQuantity.Size = new System.Drawing.Size(73, 20);
			this.txtQuantity.TabIndex = 17;
			// 
			// barBOM
			// 
			this.barBOM.BarName = "BOM Menu";
			this.barBOM.DockCol = 0;
			this.barBOM.DockRow = 0;
			this.barBOM.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barBOM.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBuild),
				new DevExpress.XtraBars.LinkPersistInfo(this.barItem)});
			this.barBOM.OptionsBar.AllowRename = true;
			this.barBOM.Text = "BOM Menu";
			// 
			// barBuild
			// 
			this.barBuild.Caption = "&Build";
			this.barBuild.Id = 17;
			this.barBuild.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barCount),
				new DevExpress.XtraBars.LinkPersistInfo(this.barIssueBuild)});
			this.barBuild.Name = "barBuild";
			// 
			// barCount
			// 
			this.barCount.Caption = "Count";
			this.barCount.Id = 19;
			this.barCount.Name = "barCount";
			this.barCount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuBuildCount_ItemClick);
			// 
			// barIssueBuild
			// 
			this.barIssueBuild.Caption = "Issue Build";
			this.barIssueBuild.Id = 20;
			this.barIssueBuild.Name = "barIssueBuild";
			this.barIssueBuild.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuIssue_ItemClick);
			// 
			// barItem
			// 
			this.barItem.Caption = "&Item";
			this.barItem.Id = 18;
			this.barItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barRefresh)});
			this.barItem.Name = "barItem";
			// 
			// barRefresh
			// 
			this.barRefresh.Caption = "Refresh Assembly List";
			this.barRefresh.Id = 21;
			this.barRefresh.Name = "barRefresh";
			this.barRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuRefresh_ItemClick);
			// 
			// MELMELIABillOfMaterials
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(480, 420);
			this.Controls.Add(this.txtNote);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.btnRequirement);
			this.Controls.Add(this.btnDisplay);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtQuantity);
			this.Controls.Add(this.dgAssemblyList);
			this.Name = "MELMELIABillOfMaterials";
			this.helpBaseForm.SetShowHelp(this, true);
			this.Text = "Bill of Material";
			this.Load += new System.EventHandler(this.MELMELIAAssy_Load);
			this.Controls.SetChildIndex(this.dgAssemblyList, 0);
			this.Controls.SetChildIndex(this.txtQuantity, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.btnDisplay, 0);
			this.Controls.SetChildIndex(this.btnRequirement, 0);
			this.Controls.SetChildIndex(this.groupControl1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.txtNote, 0);
			((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgAssemblyList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsAssemblyList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewBOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNote.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkUseSubs.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radExplosion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region  Private Methods

		// Gets the ItemName for the grid selection
		private string gridSelection()
		{
			// Stays empty when there is no view or no usable selection, so the lookups that follow
			// search for an empty name and report the record as not found.
			string reply = "";
			int[] rows;

			GridView grid = (GridView) dgAssemblyList.MainView;
			if (grid != null)
			{
				rows = grid.GetSelectedRows();
				// Only the first selected row is used. A selected group row has no data row, so it
				// also leaves the reply empty.
				if (rows != null && rows.Length > 0 && grid.GetDataRow(rows[0]) != null)
				{
					System.Data.DataRow dr = grid.GetDataRow(rows[0]);
					reply = (string)dr["FullName"]; 
				}
			}
			return reply;
		}
		#endregion Private Methods
		#region Methods



		/// <summary>
		/// Issue the actual build
		/// </summary>
		private void issueBuild()
		{			
			// determine the quantity
			double qty = DALROTIXConvert.Double(txtQuantity.Text);
			// Zero and negative quantities stop here, for example a quantity of 0 shows the
			// message and nothing is opened.
			if( qty <= 0 )
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("Quantity must be greater than zero");
				return;
			}
			//			 search for the Item


			string itemname ;
			bool onlySingleItemLevel;
			// Index 0 passes false and index 1 passes true into the requirements form.
			if( radExplosion.SelectedIndex == 0 )
				onlySingleItemLevel = false;
			else
				onlySingleItemLevel = true;

			MELMELIAExplosion be = new MELMELIAExplosion(this.companyParm );
			itemname = this.gridSelection();			
			// bom is the same object as be, so the record Find loads is held by be, and that is
			// what gets configured and passed on.
			MELMELIAExplosion bom =  be;
			// Matches the item by name, with a second filter built from DALROTIXGuidCustom.
			if( bom.Find(new Filter (enFilterType.tEquals,itemname) ,new Filter(new DALROTIXGuidCustom())))
			{
				// The sub-assembly option is applied only after a successful find and before the
				// requirements form is built, so that form sees it.
				be.UseSubAssembly = chkUseSubs.Checked;
				CCRQRequirementSingle br = new CCRQRequirementSingle(be, qty, onlySingleItemLevel, this.companyParm, this.helpBaseForm.HelpNamespace);
				br.Show();
			}
			else
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("This assembly record cannot be located");
			}
		}
		/// <summary>
		/// Perform the display function
		/// </summary>
		private void Display()
		{
			string itemname = "";
			bool onLevel;
			// Index 0 ("Single Level") gives false, and index 1 gives true.
			if( radExplosion.SelectedIndex == 0 )
				onLevel = false;
			else
				onLevel = true;
			DALROTIX.Quick.Assembly be = new DALROTIX.Quick.Assembly (companyParm.ApplicationParm.CurrentSession);
			itemname =  this.gridSelection();
			DALROTIX.Quick.Assembly bom =  be;
			// Uses the same lookup as issueBuild, but through an Assembly rather than a
			// MELMELIAExplosion, because the display form takes an Assembly.
			if( bom.Find(new Filter (enFilterType.tEquals,itemname) ,new Filter(new DALROTIXGuidCustom())))
			{
				MELMELIADisplay bd = new MELMELIADisplay(be, onLevel, this.companyParm);
				bd.Show();
			}
			else
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("This assembly record cannot be located");
			}
		}
		#endregion

		#region  Events

		private void MELMELIAAssy_Load(object sender, System.EventArgs e)
		{

			// The finally block clears the wait status even if any loading step throws.
			try
			{
				this.StatusMainWait("Loading assemblies...");
				// load the assembly list drop
				DALROTIX.Quick.Assembly a = new DALROTIX.Quick.Assembly(companyParm.ApplicationParm.CurrentSession);
				// check to see if this person can build
				if( !DALROTIX.Quick.BuildAssembly.CanBuild(companyParm.ApplicationParm.CurrentSession) )
				{
					// Only the Count menu is disabled. The Issue Build menu and the buttons stay
					// available.
					this.barCount.Enabled = false;
				}
				// Runs before the list query, so the custom field definitions are in place when
				// the item lists are read.
				DALROTIX.Quick.Item.SetCustomFieldDefinitions(this.companyParm);
				// The call passes the same DALROTIXGuidCustom filter that Display and issueBuild
				// use for their lookups.
				DALROTIX.Quick.ItemDataList il = a.AllDataLists(null,true,false, new Filter(new DALROTIXGuidCustom()));
				this.dsAssemblyList = il.Data;
				// The grid was bound to the designer's empty dataset, so it must point at the
				// newly loaded table.
				this.dgAssemblyList.DataSource =  dsAssemblyList.ItemData;

				// The checkbox starts from the company setting. Each requirements run then reads
				// the checkbox again.
				chkUseSubs.Checked = this.companyParm.UseAvailableSubAssembly.Enabled;
				// select the skin style
				this.LookAndFeel.UseWindowsXPTheme = false;
				this.LookAndFeel.SetStyle(DevExpress.LookAndFeel.LookAndFeelStyle.Skin , false, false);
			}
			finally 
			{
				this.StatusMainClose();
			}

		}
		/// <summary>
		/// Issue the actual build
		/// </summary>
		private void btnRequirement_Click(object sender, System.EventArgs e)
		{
			this.issueBuild();
		}
		/// <summary>
		/// Display Bom
		/// </summary>
		private void btnDisplay_Click(object sender, System.EventArgs e)
		{
			this.Display();
		}
		#endregion

		private void radExplosion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Single Level turns off the sub-assembly option and turns on Count, and Full Level
			// does the reverse.
			if( this.radExplosion.SelectedIndex == 0)
			{
				this.chkUseSubs.Enabled = false;
				this.barCount.Enabled = true;
			}
			else
			{
				this.chkUseSubs.Enabled = true;
				this.barCount.Enabled = false;
			}
		}

		private void mnuBuildCount_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			string itemname;
			DALROTIX.Quick.Assembly be = new DALROTIX.Quick.Assembly (companyParm.ApplicationParm.CurrentSession);
			itemname =  this.gridSelection();
			DALROTIX.Quick.Assembly bom =  be;
			double maxqty;
			string reltMessage;
			// Unlike the other lookups, this one matches by name alone, with no custom filter.
			if( bom.Find(new Filter (enFilterType.tEquals,itemname) ))
			{
				// On success the text from BuildLimit is replaced. For example, maxqty 12 for item
				// "A" shows "You can build 12 of assembly A". On failure, the message that
				// BuildLimit returned is shown as it is.
				if( be.BuildLimit(out maxqty, out reltMessage))
				{
					reltMessage = String.Format("You can build {0} of assembly {1}", maxqty, itemname);
				}
				DevExpress.XtraEditors.XtraMessageBox.Show(reltMessage);
			}
			else
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("This assembly record cannot be located");
			}
		}

		private void mnuIssue_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.issueBuild();
		}

		private void txtNote_TextChanged(object sender, System.EventArgs e)
		{		
			// Runs on every keystroke, so the shared parameter object always holds the current
			// note when another form is opened.
			this.companyParm.ReportNote = this.txtNote.Text;
		}

		private void mnuRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
// load the assembly list drop
			DALROTIX.Quick.Assembly a = new DALROTIX.Quick.Assembly(companyParm.ApplicationParm.CurrentSession);
			// Reloads through DataList, which is not the query used on load, and rebinds the grid
			// to the new dataset.
			this.dsAssemblyList = a.DataList();
			this.dgAssemblyList.DataSource =  dsAssemblyList.ItemData;
		}
	}
}
