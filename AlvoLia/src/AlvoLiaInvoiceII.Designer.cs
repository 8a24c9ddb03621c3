namespace DALROTIX
{
    partial class AlvoLiaInvoiceII
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem37 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem75 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem38 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem76 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem39 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem77 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem40 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem78 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem41 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem79 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem42 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem80 = new DevExpress.Utils.ToolTipItem();
            this.dsOrders = new DALROTIXQuickInvoice();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboOrderType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dgOrders = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRefNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesRep = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPONumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ColToPrint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCustomerFullName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsPaid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsToBePrinted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmountOpen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerMsg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillAddress0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillAddress5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBillCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipAddress0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipAddress5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOther = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption006 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption007 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption008 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption009 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colARAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerSalesTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomerTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsFinanceCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsFullyInvoiced = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsManuallyClosed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsPending = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsToBeEmailed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemSalesTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption010 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption011 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOption012 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum006 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum007 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum008 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum009 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum010 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum011 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrderOptionNum012 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesTaxPercentage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesTaxTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShipDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupLabelCount = new DevExpress.XtraEditors.GroupControl();
            this.rbLabelCount = new DevExpress.XtraEditors.RadioGroup();
            this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.cbDateSelection = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtDateEnd = new DevExpress.XtraEditors.DateEdit();
            this.dtDateBegin = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboOrderType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabelCount)).BeginInit();
            this.groupLabelCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbLabelCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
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
            this.XMLTreeListDisplay.Location = new System.Drawing.Point(66, 0);
            this.XMLTreeListDisplay.Size = new System.Drawing.Size(402, 414);
            // 
            // dsOrders
            // 
            this.dsOrders.DataSetName = "DALROTIXQuickInvoice";
            this.dsOrders.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 26;
            this.labelControl1.Text = "Order Type";
            // 
            // comboOrderType
            // 
            this.comboOrderType.Location = new System.Drawing.Point(5, 28);
            this.comboOrderType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboOrderType.Name = "comboOrderType";
            this.comboOrderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboOrderType.Properties.Items.AddRange(new object[] {
            "Invoice",
            "Sales Order",
            "Estimate",
            "Credit Memo",
            "Sales Receipt",
            "Purchase Order"});
            this.comboOrderType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboOrderType.Size = new System.Drawing.Size(116, 20);
            toolTipTitleItem37.Text = "Order Type";
            toolTipItem75.LeftIndent = 6;
            toolTipItem75.Text = "Specify the type of order to load";
            superToolTip13.Items.Add(toolTipTitleItem37);
            superToolTip13.Items.Add(toolTipItem75);
            this.comboOrderType.SuperTip = superToolTip13;
            this.comboOrderType.TabIndex = 25;
            this.comboOrderType.EditValueChanged += new System.EventHandler(this.comboOrderType_EditValueChanged);
            // 
            // dgOrders
            // 
            this.dgOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dgOrders.DataSource = this.dsOrders.InvoiceData;
            this.dgOrders.Location = new System.Drawing.Point(12, 197);
            this.dgOrders.MainView = this.gridView1;
            this.dgOrders.Name = "dgOrders";
            this.dgOrders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.dgOrders.Size = new System.Drawing.Size(444, 211);
            this.dgOrders.TabIndex = 20;
            this.dgOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRefNumber,
            this.colTransDate,
            this.colClass,
            this.colSalesRep,
            this.colShipMethod,
            this.colPONumber,
            this.ColToPrint,
            this.colCustomerFullName,
            this.colCustomerName,
            this.colIsActive,
            this.colIsPaid,
            this.colIsToBePrinted,
            this.colAmountTotal,
            this.colAmountOpen,
            this.colTerms,
            this.colCustomerMsg,
            this.colBillAddress0,
            this.colBillAddress1,
            this.colBillAddress2,
            this.colBillAddress3,
            this.colBillAddress4,
            this.colBillAddress5,
            this.colBillCity,
            this.colBillState,
            this.colBillPostalCode,
            this.colBillCountry,
            this.colShipAddress0,
            this.colShipAddress1,
            this.colShipAddress2,
            this.colShipAddress3,
            this.colShipAddress4,
            this.colShipAddress5,
            this.colShipCity,
            this.colShipState,
            this.colShipPostalCode,
            this.colShipCountry,
            this.colFOB,
            this.colMemo,
            this.colOther,
            this.colOrderOption001,
            this.colOrderOption002,
            this.colOrderOption003,
            this.colOrderOption004,
            this.colOrderOption005,
            this.colOrderOption006,
            this.colOrderOption007,
            this.colOrderOption008,
            this.colOrderOption009,
            this.colARAccount,
            this.colCustomerSalesTaxCode,
            this.colCustomerTaxCode,
            this.colDueDate,
            this.colIsFinanceCharge,
            this.colIsFullyInvoiced,
            this.colIsManuallyClosed,
            this.colIsPending,
            this.colIsToBeEmailed,
            this.colItemSalesTax,
            this.colOrderOption010,
            this.colOrderOption011,
            this.colOrderOption012,
            this.colOrderOptionNum001,
            this.colOrderOptionNum002,
            this.colOrderOptionNum003,
            this.colOrderOptionNum004,
            this.colOrderOptionNum005,
            this.colOrderOptionNum006,
            this.colOrderOptionNum007,
            this.colOrderOptionNum008,
            this.colOrderOptionNum009,
            this.colOrderOptionNum010,
            this.colOrderOptionNum011,
            this.colOrderOptionNum012,
            this.colProject,
            this.colSalesTaxPercentage,
            this.colSalesTaxTotal,
            this.colShipDate,
            this.colTimeCreated,
            this.colTimeModified});
            this.gridView1.GridControl = this.dgOrders;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colRefNumber
            // 
            this.colRefNumber.Caption = "Ref Number";
            this.colRefNumber.FieldName = "RefNumber";
            this.colRefNumber.Name = "colRefNumber";
            this.colRefNumber.OptionsColumn.AllowEdit = false;
            this.colRefNumber.OptionsColumn.AllowFocus = false;
            this.colRefNumber.OptionsColumn.ReadOnly = true;
            this.colRefNumber.Visible = true;
            this.colRefNumber.VisibleIndex = 0;
            this.colRefNumber.Width = 33;
            // 
            // colTransDate
            // 
            this.colTransDate.Caption = "Trans Date";
            this.colTransDate.FieldName = "TransDate";
            this.colTransDate.Name = "colTransDate";
            this.colTransDate.OptionsColumn.AllowEdit = false;
            this.colTransDate.OptionsColumn.AllowFocus = false;
            this.colTransDate.OptionsColumn.ReadOnly = true;
            this.colTransDate.Visible = true;
            this.colTransDate.VisibleIndex = 1;
            this.colTransDate.Width = 20;
            // 
            // colClass
            // 
            this.colClass.Caption = "Class";
            this.colClass.FieldName = "Class";
            this.colClass.Name = "colClass";
            this.colClass.OptionsColumn.AllowEdit = false;
            this.colClass.OptionsColumn.AllowFocus = false;
            this.colClass.OptionsColumn.ReadOnly = true;
            this.colClass.Width = 20;
            // 
            // colSalesRep
            // 
            this.colSalesRep.Caption = "Sales Rep";
            this.colSalesRep.FieldName = "SalesRep";
            this.colSalesRep.Name = "colSalesRep";
            this.colSalesRep.OptionsColumn.AllowEdit = false;
            this.colSalesRep.OptionsColumn.AllowFocus = false;
            this.colSalesRep.OptionsColumn.ReadOnly = true;
            this.colSalesRep.Width = 20;
            // 
            // colShipMethod
            // 
            this.colShipMethod.Caption = "Ship Method";
            this.colShipMethod.FieldName = "ShipMethod";
            this.colShipMethod.Name = "colShipMethod";
            this.colShipMethod.OptionsColumn.AllowEdit = false;
            this.colShipMethod.OptionsColumn.AllowFocus = false;
            this.colShipMethod.OptionsColumn.ReadOnly = true;
            this.colShipMethod.Visible = true;
            this.colShipMethod.VisibleIndex = 2;
            this.colShipMethod.Width = 20;
            // 
            // colPONumber
            // 
            this.colPONumber.Caption = "PO Number";
            this.colPONumber.FieldName = "PONumber";
            this.colPONumber.Name = "colPONumber";
            this.colPONumber.OptionsColumn.AllowEdit = false;
            this.colPONumber.OptionsColumn.AllowFocus = false;
            this.colPONumber.OptionsColumn.ReadOnly = true;
            this.colPONumber.Visible = true;
            this.colPONumber.VisibleIndex = 3;
            this.colPONumber.Width = 20;
            // 
            // ColToPrint
            // 
            this.ColToPrint.Caption = "To Be Printed";
            this.ColToPrint.ColumnEdit = this.repositoryItemCheckEdit1;
            this.ColToPrint.Name = "ColToPrint";
            this.ColToPrint.OptionsColumn.AllowEdit = false;
            this.ColToPrint.OptionsColumn.AllowFocus = false;
            this.ColToPrint.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colCustomerFullName
            // 
            this.colCustomerFullName.Caption = "Full Name";
            this.colCustomerFullName.FieldName = "CustomerFullName";
            this.colCustomerFullName.Name = "colCustomerFullName";
            this.colCustomerFullName.OptionsColumn.AllowEdit = false;
            this.colCustomerFullName.OptionsColumn.AllowFocus = false;
            this.colCustomerFullName.OptionsColumn.ReadOnly = true;
            // 
            // colCustomerName
            // 
            this.colCustomerName.Caption = "Name";
            this.colCustomerName.FieldName = "CustomerName";
            this.colCustomerName.Name = "colCustomerName";
            this.colCustomerName.OptionsColumn.AllowEdit = false;
            this.colCustomerName.OptionsColumn.AllowFocus = false;
            this.colCustomerName.OptionsColumn.ReadOnly = true;
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            this.colIsActive.OptionsColumn.AllowFocus = false;
            this.colIsActive.OptionsColumn.ReadOnly = true;
            // 
            // colIsPaid
            // 
            this.colIsPaid.Caption = "IsPaid";
            this.colIsPaid.FieldName = "IsPaid";
            this.colIsPaid.Name = "colIsPaid";
            this.colIsPaid.OptionsColumn.AllowEdit = false;
            this.colIsPaid.OptionsColumn.AllowFocus = false;
            this.colIsPaid.OptionsColumn.ReadOnly = true;
            // 
            // colIsToBePrinted
            // 
            this.colIsToBePrinted.Caption = "IsToBePrinted";
            this.colIsToBePrinted.FieldName = "IsToBePrinted";
            this.colIsToBePrinted.Name = "colIsToBePrinted";
            this.colIsToBePrinted.OptionsColumn.AllowEdit = false;
            this.colIsToBePrinted.OptionsColumn.AllowFocus = false;
            this.colIsToBePrinted.OptionsColumn.ReadOnly = true;
            // 
            // colAmountTotal
            // 
            this.colAmountTotal.Caption = "AmountTotal";
            this.colAmountTotal.FieldName = "AmountTotal";
            this.colAmountTotal.Name = "colAmountTotal";
            this.colAmountTotal.OptionsColumn.AllowEdit = false;
            this.colAmountTotal.OptionsColumn.AllowFocus = false;
            this.colAmountTotal.OptionsColumn.ReadOnly = true;
            // 
            // colAmountOpen
            // 
            this.colAmountOpen.Caption = "AmountOpen";
            this.colAmountOpen.FieldName = "AmountOpen";
            this.colAmountOpen.Name = "colAmountOpen";
            this.colAmountOpen.OptionsColumn.AllowEdit = false;
            this.colAmountOpen.OptionsColumn.AllowFocus = false;
            this.colAmountOpen.OptionsColumn.ReadOnly = true;
            // 
            // colTerms
            // 
            this.colTerms.Caption = "Terms";
            this.colTerms.FieldName = "Terms";
            this.colTerms.Name = "colTerms";
            this.colTerms.OptionsColumn.AllowEdit = false;
            this.colTerms.OptionsColumn.AllowFocus = false;
            this.colTerms.OptionsColumn.ReadOnly = true;
            // 
            // colCustomerMsg
            // 
            this.colCustomerMsg.Caption = "CustomerMsg";
            this.colCustomerMsg.FieldName = "CustomerMsg";
            this.colCustomerMsg.Name = "colCustomerMsg";
            this.colCustomerMsg.OptionsColumn.AllowEdit = false;
            this.colCustomerMsg.OptionsColumn.AllowFocus = false;
            this.colCustomerMsg.OptionsColumn.ReadOnly = true;
            // 
            // colBillAddress0
            // 
            this.colBillAddress0.Caption = "BillAddress0";
            this.colBillAddress0.FieldName = "BillAddress0";
            this.colBillAddress0.Name = "colBillAddress0";
            this.colBillAddress0.OptionsColumn.AllowEdit = false;
            this.colBillAddress0.OptionsColumn.AllowFocus = false;
            this.colBillAddress0.OptionsColumn.ReadOnly = true;
            // 
            // colBillAddress1
            // 
            this.colBillAddress1.Caption = "BillAddress1";
            this.colBillAddress1.FieldName = "BillAddress1";
            this.colBillAddress1.Name = "colBillAddress1";
            this.colBillAddress1.OptionsColumn.AllowEdit = false;
            this.colBillAddress1.OptionsColumn.AllowFocus = false;
            this.colBillAddress1.OptionsColumn.ReadOnly = true;
            // 
            // colBillAddress2
            // 
            this.colBillAddress2.Caption = "BillAddress2";
            this.colBillAddress2.FieldName = "BillAddress2";
            this.colBillAddress2.Name = "colBillAddress2";
            this.colBillAddress2.OptionsColumn.AllowEdit = false;
            this.colBillAddress2.OptionsColumn.AllowFocus = false;
            this.colBillAddress2.OptionsColumn.ReadOnly = true;
            // 
            // colBillAddress3
            // 
            this.colBillAddress3.Caption = "BillAddress3";
            this.colBillAddress3.FieldName = "BillAddress3";
            this.colBillAddress3.Name = "colBillAddress3";
            this.colBillAddress3.OptionsColumn.AllowEdit = false;
            this.colBillAddress3.OptionsColumn.AllowFocus = false;
            this.colBillAddress3.OptionsColumn.ReadOnly = true;
            // 
            // colBillAddress4
            // 
            this.colBillAddress4.Caption = "BillAddress4";
            this.colBillAddress4.FieldName = "BillAddress4";
            this.colBillAddress4.Name = "colBillAddress4";
            this.colBillAddress4.OptionsColumn.AllowEdit = false;
            this.colBillAddress4.OptionsColumn.AllowFocus = false;
            this.colBillAddress4.OptionsColumn.ReadOnly = true;
            // 
            // colBillAddress5
            // 
            this.colBillAddress5.Caption = "BillAddress5";
            this.colBillAddress5.FieldName = "BillAddress5";
            this.colBillAddress5.Name = "colBillAddress5";
            this.colBillAddress5.OptionsColumn.AllowEdit = false;
            this.colBillAddress5.OptionsColumn.AllowFocus = false;
            this.colBillAddress5.OptionsColumn.ReadOnly = true;
            // 
            // colBillCity
            // 
            this.colBillCity.Caption = "BillCity";
            this.colBillCity.FieldName = "BillCity";
            this.colBillCity.Name = "colBillCity";
            this.colBillCity.OptionsColumn.AllowEdit = false;
            this.colBillCity.OptionsColumn.AllowFocus = false;
            this.colBillCity.OptionsColumn.ReadOnly = true;
            // 
            // colBillState
            // 
            this.colBillState.Caption = "BillState";
            this.colBillState.FieldName = "BillState";
            this.colBillState.Name = "colBillState";
            this.colBillState.OptionsColumn.AllowEdit = false;
            this.colBillState.OptionsColumn.AllowFocus = false;
            this.colBillState.OptionsColumn.ReadOnly = true;
            // 
            // colBillPostalCode
            // 
            this.colBillPostalCode.Caption = "BillPostalCode";
            this.colBillPostalCode.FieldName = "BillPostalCode";
            this.colBillPostalCode.Name = "colBillPostalCode";
            this.colBillPostalCode.OptionsColumn.AllowEdit = false;
            this.colBillPostalCode.OptionsColumn.AllowFocus = false;
            this.colBillPostalCode.OptionsColumn.ReadOnly = true;
            // 
            // colBillCountry
            // 
            this.colBillCountry.Caption = "BillCountry";
            this.colBillCountry.FieldName = "BillCountry";
            this.colBillCountry.Name = "colBillCountry";
            this.colBillCountry.OptionsColumn.AllowEdit = false;
            this.colBillCountry.OptionsColumn.AllowFocus = false;
            this.colBillCountry.OptionsColumn.ReadOnly = true;
            // 
            // colShipAddress0
            // 
            this.colShipAddress0.Caption = "ShipAddress0";
            this.colShipAddress0.FieldName = "ShipAddress0";
            this.colShipAddress0.Name = "colShipAddress0";
            this.colShipAddress0.OptionsColumn.AllowEdit = false;
            this.colShipAddress0.OptionsColumn.AllowFocus = false;
            this.colShipAddress0.OptionsColumn.ReadOnly = true;
            // 
            // colShipAddress1
            // 
            this.colShipAddress1.Caption = "ShipAddress1";
            this.colShipAddress1.FieldName = "ShipAddress1";
            this.colShipAddress1.Name = "colShipAddress1";
            this.colShipAddress1.OptionsColumn.AllowEdit = false;
            this.colShipAddress1.OptionsColumn.AllowFocus = false;
            this.colShipAddress1.OptionsColumn.ReadOnly = true;
            // 
            // colShipAddress2
            // 
            this.colShipAddress2.Caption = "ShipAddress2";
            this.colShipAddress2.FieldName = "ShipAddress2";
            this.colShipAddress2.Name = "colShipAddress2";
            this.colShipAddress2.OptionsColumn.AllowEdit = false;
            this.colShipAddress2.OptionsColumn.AllowFocus = false;
            this.colShipAddress2.OptionsColumn.ReadOnly = true;
            // 
            // colShipAddress3
            // 
            this.colShipAddress3.Caption = "ShipAddress3";
            this.colShipAddress3.FieldName = "ShipAddress3";
            this.colShipAddress3.Name = "colShipAddress3";
            this.colShipAddress3.OptionsColumn.AllowEdit = false;
            this.colShipAddress3.OptionsColumn.AllowFocus = false;
            this.colShipAddress3.OptionsColumn.ReadOnly = true;
            // 
            // colShipAddress4
            // 
            this.colShipAddress4.Caption = "ShipAddress4";
            this.colShipAddress4.FieldName = "ShipAddress4";
            this.colShipAddress4.Name = "colShipAddress4";
            this.colShipAddress4.OptionsColumn.AllowEdit = false;
            this.colShipAddress4.OptionsColumn.AllowFocus = false;
            this.colShipAddress4.OptionsColumn.ReadOnly = true;
            // 
            // colShipAddress5
            // 
            this.colShipAddress5.Caption = "ShipAddress5";
            this.colShipAddress5.FieldName = "ShipAddress5";
            this.colShipAddress5.Name = "colShipAddress5";
            this.colShipAddress5.OptionsColumn.AllowEdit = false;
            this.colShipAddress5.OptionsColumn.AllowFocus = false;
            this.colShipAddress5.OptionsColumn.ReadOnly = true;
            // 
            // colShipCity
            // 
            this.colShipCity.Caption = "ShipCity";
            this.colShipCity.FieldName = "ShipCity";
            this.colShipCity.Name = "colShipCity";
            this.colShipCity.OptionsColumn.AllowEdit = false;
            this.colShipCity.OptionsColumn.AllowFocus = false;
            this.colShipCity.OptionsColumn.ReadOnly = true;
            // 
            // colShipState
            // 
            this.colShipState.Caption = "ShipState";
            this.colShipState.FieldName = "ShipState";
            this.colShipState.Name = "colShipState";
            this.colShipState.OptionsColumn.AllowEdit = false;
            this.colShipState.OptionsColumn.AllowFocus = false;
            this.colShipState.OptionsColumn.ReadOnly = true;
            // 
            // colShipPostalCode
            // 
            this.colShipPostalCode.Caption = "ShipPostalCode";
            this.colShipPostalCode.FieldName = "ShipPostalCode";
            this.colShipPostalCode.Name = "colShipPostalCode";
            this.colShipPostalCode.OptionsColumn.AllowEdit = false;
            this.colShipPostalCode.OptionsColumn.AllowFocus = false;
            this.colShipPostalCode.OptionsColumn.ReadOnly = true;
            // 
            // colShipCountry
            // 
            this.colShipCountry.Caption = "ShipCountry";
            this.colShipCountry.FieldName = "ShipCountry";
            this.colShipCountry.Name = "colShipCountry";
            this.colShipCountry.OptionsColumn.AllowEdit = false;
            this.colShipCountry.OptionsColumn.AllowFocus = false;
            this.colShipCountry.OptionsColumn.ReadOnly = true;
            // 
            // colFOB
            // 
            this.colFOB.Caption = "FOB";
            this.colFOB.FieldName = "FOB";
            this.colFOB.Name = "colFOB";
            this.colFOB.OptionsColumn.AllowEdit = false;
            this.colFOB.OptionsColumn.AllowFocus = false;
            this.colFOB.OptionsColumn.ReadOnly = true;
            // 
            // colMemo
            // 
            this.colMemo.Caption = "Memo";
            this.colMemo.FieldName = "Memo";
            this.colMemo.Name = "colMemo";
            this.colMemo.OptionsColumn.AllowEdit = false;
            this.colMemo.OptionsColumn.AllowFocus = false;
            this.colMemo.OptionsColumn.ReadOnly = true;
            // 
            // colOther
            // 
            this.colOther.Caption = "Other";
            this.colOther.FieldName = "Other";
            this.colOther.Name = "colOther";
            this.colOther.OptionsColumn.AllowEdit = false;
            this.colOther.OptionsColumn.AllowFocus = false;
            this.colOther.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption001
            // 
            this.colOrderOption001.Caption = "OrderOption001";
            this.colOrderOption001.FieldName = "OrderOption001";
            this.colOrderOption001.Name = "colOrderOption001";
            this.colOrderOption001.OptionsColumn.AllowEdit = false;
            this.colOrderOption001.OptionsColumn.AllowFocus = false;
            this.colOrderOption001.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption002
            // 
            this.colOrderOption002.Caption = "OrderOption002";
            this.colOrderOption002.FieldName = "OrderOption002";
            this.colOrderOption002.Name = "colOrderOption002";
            this.colOrderOption002.OptionsColumn.AllowEdit = false;
            this.colOrderOption002.OptionsColumn.AllowFocus = false;
            this.colOrderOption002.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption003
            // 
            this.colOrderOption003.Caption = "OrderOption003";
            this.colOrderOption003.FieldName = "OrderOption003";
            this.colOrderOption003.Name = "colOrderOption003";
            this.colOrderOption003.OptionsColumn.AllowEdit = false;
            this.colOrderOption003.OptionsColumn.AllowFocus = false;
            this.colOrderOption003.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption004
            // 
            this.colOrderOption004.Caption = "OrderOption004";
            this.colOrderOption004.FieldName = "OrderOption004";
            this.colOrderOption004.Name = "colOrderOption004";
            this.colOrderOption004.OptionsColumn.AllowEdit = false;
            this.colOrderOption004.OptionsColumn.AllowFocus = false;
            this.colOrderOption004.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption005
            // 
            this.colOrderOption005.Caption = "OrderOption005";
            this.colOrderOption005.FieldName = "OrderOption005";
            this.colOrderOption005.Name = "colOrderOption005";
            this.colOrderOption005.OptionsColumn.AllowEdit = false;
            this.colOrderOption005.OptionsColumn.AllowFocus = false;
            this.colOrderOption005.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption006
            // 
            this.colOrderOption006.Caption = "OrderOption006";
            this.colOrderOption006.FieldName = "OrderOption006";
            this.colOrderOption006.Name = "colOrderOption006";
            this.colOrderOption006.OptionsColumn.AllowEdit = false;
            this.colOrderOption006.OptionsColumn.AllowFocus = false;
            this.colOrderOption006.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption007
            // 
            this.colOrderOption007.Caption = "OrderOption007";
            this.colOrderOption007.FieldName = "OrderOption007";
            this.colOrderOption007.Name = "colOrderOption007";
            this.colOrderOption007.OptionsColumn.AllowEdit = false;
            this.colOrderOption007.OptionsColumn.AllowFocus = false;
            this.colOrderOption007.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption008
            // 
            this.colOrderOption008.Caption = "OrderOption008";
            this.colOrderOption008.FieldName = "OrderOption008";
            this.colOrderOption008.Name = "colOrderOption008";
            this.colOrderOption008.OptionsColumn.AllowEdit = false;
            this.colOrderOption008.OptionsColumn.AllowFocus = false;
            this.colOrderOption008.OptionsColumn.ReadOnly = true;
            // 
            // colOrderOption009
            // 
            this.colOrderOption009.Caption = "OrderOption009";
            this.colOrderOption009.FieldName = "OrderOption009";
            this.colOrderOption009.Name = "colOrderOption009";
            this.colOrderOption009.OptionsColumn.AllowEdit = false;
            this.colOrderOption009.OptionsColumn.AllowFocus = false;
            this.colOrderOption009.OptionsColumn.ReadOnly = true;
            // 
            // colARAccount
            // 
            this.colARAccount.FieldName = "ARAccount";
            this.colARAccount.Name = "colARAccount";
            // 
            // colCustomerSalesTaxCode
            // 
            this.colCustomerSalesTaxCode.FieldName = "CustomerSalesTaxCode";
            this.colCustomerSalesTaxCode.Name = "colCustomerSalesTaxCode";
            // 
            // colCustomerTaxCode
            // 
            this.colCustomerTaxCode.FieldName = "CustomerTaxCode";
            this.colCustomerTaxCode.Name = "colCustomerTaxCode";
            // 
            // colDueDate
            // 
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            // 
            // colIsFinanceCharge
            // 
            this.colIsFinanceCharge.FieldName = "IsFinanceCharge";
            this.colIsFinanceCharge.Name = "colIsFinanceCharge";
            // 
            // colIsFullyInvoiced
            // 
            this.colIsFullyInvoiced.FieldName = "IsFullyInvoiced";
            this.colIsFullyInvoiced.Name = "colIsFullyInvoiced";
            // 
            // colIsManuallyClosed
            // 
            this.colIsManuallyClosed.FieldName = "IsManuallyClosed";
            this.colIsManuallyClosed.Name = "colIsManuallyClosed";
            // 
            // colIsPending
            // 
            this.colIsPending.FieldName = "IsPending";
            this.colIsPending.Name = "colIsPending";
            // 
            // colIsToBeEmailed
            // 
            this.colIsToBeEmailed.FieldName = "IsToBeEmailed";
            this.colIsToBeEmailed.Name = "colIsToBeEmailed";
            // 
            // colItemSalesTax
            // 
            this.colItemSalesTax.FieldName = "ItemSalesTax";
            this.colItemSalesTax.Name = "colItemSalesTax";
            // 
            // colOrderOption010
            // 
            this.colOrderOption010.FieldName = "OrderOption010";
            this.colOrderOption010.Name = "colOrderOption010";
            // 
            // colOrderOption011
            // 
            this.colOrderOption011.FieldName = "OrderOption011";
            this.colOrderOption011.Name = "colOrderOption011";
            // 
            // colOrderOption012
            // 
            this.colOrderOption012.FieldName = "OrderOption012";
            this.colOrderOption012.Name = "colOrderOption012";
            // 
            // colOrderOptionNum001
            // 
            this.colOrderOptionNum001.FieldName = "OrderOptionNum001";
            this.colOrderOptionNum001.Name = "colOrderOptionNum001";
            // 
            // colOrderOptionNum002
            // 
            this.colOrderOptionNum002.FieldName = "OrderOptionNum002";
            this.colOrderOptionNum002.Name = "colOrderOptionNum002";
            // 
            // colOrderOptionNum003
            // 
            this.colOrderOptionNum003.FieldName = "OrderOptionNum003";
            this.colOrderOptionNum003.Name = "colOrderOptionNum003";
            // 
            // colOrderOptionNum004
            // 
            this.colOrderOptionNum004.FieldName = "OrderOptionNum004";
            this.colOrderOptionNum004.Name = "colOrderOptionNum004";
            // 
            // colOrderOptionNum005
            // 
            this.colOrderOptionNum005.FieldName = "OrderOptionNum005";
            this.colOrderOptionNum005.Name = "colOrderOptionNum005";
            // 
            // colOrderOptionNum006
            // 
            this.colOrderOptionNum006.FieldName = "OrderOptionNum006";
            this.colOrderOptionNum006.Name = "colOrderOptionNum006";
            // 
            // colOrderOptionNum007
            // 
            this.colOrderOptionNum007.FieldName = "OrderOptionNum007";
            this.colOrderOptionNum007.Name = "colOrderOptionNum007";
            // 
            // colOrderOptionNum008
            // 
            this.colOrderOptionNum008.FieldName = "OrderOptionNum008";
            this.colOrderOptionNum008.Name = "colOrderOptionNum008";
            // 
            // colOrderOptionNum009
            // 
            this.colOrderOptionNum009.FieldName = "OrderOptionNum009";
            this.colOrderOptionNum009.Name = "colOrderOptionNum009";
            // 
            // colOrderOptionNum010
            // 
            this.colOrderOptionNum010.FieldName = "OrderOptionNum010";
            this.colOrderOptionNum010.Name = "colOrderOptionNum010";
            // 
            // colOrderOptionNum011
            // 
            this.colOrderOptionNum011.FieldName = "OrderOptionNum011";
            this.colOrderOptionNum011.Name = "colOrderOptionNum011";
            // 
            // colOrderOptionNum012
            // 
            this.colOrderOptionNum012.FieldName = "OrderOptionNum012";
            this.colOrderOptionNum012.Name = "colOrderOptionNum012";
            // 
            // colProject
            // 
            this.colProject.FieldName = "Project";
            this.colProject.Name = "colProject";
            // 
            // colSalesTaxPercentage
            // 
            this.colSalesTaxPercentage.FieldName = "SalesTaxPercentage";
            this.colSalesTaxPercentage.Name = "colSalesTaxPercentage";
            // 
            // colSalesTaxTotal
            // 
            this.colSalesTaxTotal.FieldName = "SalesTaxTotal";
            this.colSalesTaxTotal.Name = "colSalesTaxTotal";
            // 
            // colShipDate
            // 
            this.colShipDate.FieldName = "ShipDate";
            this.colShipDate.Name = "colShipDate";
            // 
            // colTimeCreated
            // 
            this.colTimeCreated.FieldName = "TimeCreated";
            this.colTimeCreated.Name = "colTimeCreated";
            // 
            // colTimeModified
            // 
            this.colTimeModified.FieldName = "TimeModified";
            this.colTimeModified.Name = "colTimeModified";
            // 
            // groupLabelCount
            // 
            this.groupLabelCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupLabelCount.Controls.Add(this.rbLabelCount);
            this.groupLabelCount.Location = new System.Drawing.Point(3, 97);
            this.groupLabelCount.Name = "groupLabelCount";
            this.groupLabelCount.Size = new System.Drawing.Size(457, 50);
            this.groupLabelCount.TabIndex = 23;
            this.groupLabelCount.Text = "Label Count";
            // 
            // rbLabelCount
            // 
            this.rbLabelCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbLabelCount.EditValue = "One";
            this.rbLabelCount.Location = new System.Drawing.Point(2, 21);
            this.rbLabelCount.Name = "rbLabelCount";
            this.rbLabelCount.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Quantity", "Order Quantity"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("One", "One Per Line"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Order", "One per Order")});
            this.rbLabelCount.Size = new System.Drawing.Size(453, 27);
            toolTipTitleItem38.Text = "Label Count";
            toolTipItem76.LeftIndent = 6;
            toolTipItem76.Text = "Print labels for the QUANTITY in each line, or print labels for the value in the " +
                "custom field";
            superToolTip14.Items.Add(toolTipTitleItem38);
            superToolTip14.Items.Add(toolTipItem76);
            this.rbLabelCount.SuperTip = superToolTip14;
            this.rbLabelCount.TabIndex = 0;
            // 
            // btnPrintSelected
            // 
            this.btnPrintSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintSelected.Enabled = false;
            this.btnPrintSelected.Location = new System.Drawing.Point(371, 68);
            this.btnPrintSelected.Name = "btnPrintSelected";
            this.btnPrintSelected.Size = new System.Drawing.Size(85, 20);
            toolTipTitleItem39.Text = "Print Selected";
            toolTipItem77.LeftIndent = 6;
            toolTipItem77.Text = "Print labels for those orders you have selected below";
            superToolTip15.Items.Add(toolTipTitleItem39);
            superToolTip15.Items.Add(toolTipItem77);
            this.btnPrintSelected.SuperTip = superToolTip15;
            this.btnPrintSelected.TabIndex = 22;
            this.btnPrintSelected.Text = "Print Selected";
            this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintAll.Enabled = false;
            this.btnPrintAll.Location = new System.Drawing.Point(371, 40);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(85, 20);
            toolTipTitleItem40.Text = "Print All";
            toolTipItem78.LeftIndent = 6;
            toolTipItem78.Text = "Print labels for all orders shown below";
            superToolTip16.Items.Add(toolTipTitleItem40);
            superToolTip16.Items.Add(toolTipItem78);
            this.btnPrintAll.SuperTip = superToolTip16;
            this.btnPrintAll.TabIndex = 21;
            this.btnPrintAll.Text = "Print All";
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoad.Location = new System.Drawing.Point(371, 12);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(85, 20);
            toolTipTitleItem41.Text = "Load Orders";
            toolTipItem79.LeftIndent = 6;
            toolTipItem79.Text = "Retrieve the selected order type from QuickBooks, in the date range specified";
            superToolTip17.Items.Add(toolTipTitleItem41);
            superToolTip17.Items.Add(toolTipItem79);
            this.btnLoad.SuperTip = superToolTip17;
            this.btnLoad.TabIndex = 19;
            this.btnLoad.Text = "Load Orders";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.cbDateSelection);
            this.groupControl2.Controls.Add(this.label2);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Controls.Add(this.dtDateEnd);
            this.groupControl2.Controls.Add(this.dtDateBegin);
            this.groupControl2.Location = new System.Drawing.Point(136, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(175, 91);
            this.groupControl2.TabIndex = 18;
            this.groupControl2.Text = "Date Selection";
            // 
            // cbDateSelection
            // 
            this.cbDateSelection.Location = new System.Drawing.Point(7, 21);
            this.cbDateSelection.Name = "cbDateSelection";
            this.cbDateSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDateSelection.Size = new System.Drawing.Size(166, 20);
            toolTipTitleItem42.Text = "Date Selection";
            toolTipItem80.LeftIndent = 6;
            toolTipItem80.Text = "Select the date range to work with. You should avoid using ALL if you have a larg" +
                "e QB file. CUSTOM will let you select a specific beginning/ending date";
            superToolTip18.Items.Add(toolTipTitleItem42);
            superToolTip18.Items.Add(toolTipItem80);
            this.cbDateSelection.SuperTip = superToolTip18;
            this.cbDateSelection.TabIndex = 5;
            this.cbDateSelection.SelectedIndexChanged += new System.EventHandler(this.cbDateSelection_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "End";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Begin";
            // 
            // dtDateEnd
            // 
            this.dtDateEnd.EditValue = null;
            this.dtDateEnd.Enabled = false;
            this.dtDateEnd.Location = new System.Drawing.Point(40, 63);
            this.dtDateEnd.Name = "dtDateEnd";
            this.dtDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDateEnd.Size = new System.Drawing.Size(83, 20);
            this.dtDateEnd.TabIndex = 2;
            this.dtDateEnd.EditValueChanged += new System.EventHandler(this.dtDateEnd_EditValueChanged);
            // 
            // dtDateBegin
            // 
            this.dtDateBegin.EditValue = null;
            this.dtDateBegin.Enabled = false;
            this.dtDateBegin.Location = new System.Drawing.Point(40, 42);
            this.dtDateBegin.Name = "dtDateBegin";
            this.dtDateBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDateBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDateBegin.Size = new System.Drawing.Size(83, 20);
            this.dtDateBegin.TabIndex = 1;
            this.dtDateBegin.EditValueChanged += new System.EventHandler(this.dtDateBegin_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(333, 165);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(119, 26);
            this.labelControl2.TabIndex = 27;
            this.labelControl2.Text = "Double-click an order to see individual details";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(12, 165);
            this.progressBarControl1.MenuManager = this.BaseFormBarManager;
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(315, 18);
            this.progressBarControl1.TabIndex = 28;
            this.progressBarControl1.Visible = false;
            // 
            // AlvoLiaInvoiceII
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(468, 440);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboOrderType);
            this.Controls.Add(this.dgOrders);
            this.Controls.Add(this.groupLabelCount);
            this.Controls.Add(this.btnPrintSelected);
            this.Controls.Add(this.btnPrintAll);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.groupControl2);
            this.Name = "AlvoLiaInvoiceII";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Order Labels";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlvoLiaInvoiceII_FormClosing);
            this.Load += new System.EventHandler(this.AlvoLiaInvoiceII_Load);
            this.Controls.SetChildIndex(this.XMLTreeListDisplay, 0);
            this.Controls.SetChildIndex(this.groupControl2, 0);
            this.Controls.SetChildIndex(this.btnLoad, 0);
            this.Controls.SetChildIndex(this.btnPrintAll, 0);
            this.Controls.SetChildIndex(this.btnPrintSelected, 0);
            this.Controls.SetChildIndex(this.groupLabelCount, 0);
            this.Controls.SetChildIndex(this.dgOrders, 0);
            this.Controls.SetChildIndex(this.comboOrderType, 0);
            this.Controls.SetChildIndex(this.labelControl1, 0);
            this.Controls.SetChildIndex(this.labelControl2, 0);
            this.Controls.SetChildIndex(this.progressBarControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboOrderType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabelCount)).EndInit();
            this.groupLabelCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbLabelCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbDateSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DALROTIXQuickInvoice dsOrders;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit comboOrderType;
        private DevExpress.XtraGrid.GridControl dgOrders;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
        private DevExpress.XtraGrid.Columns.GridColumn colClass;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesRep;
        private DevExpress.XtraGrid.Columns.GridColumn colShipMethod;
        private DevExpress.XtraGrid.Columns.GridColumn colPONumber;
        private DevExpress.XtraGrid.Columns.GridColumn ColToPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerFullName;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerName;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsPaid;
        private DevExpress.XtraGrid.Columns.GridColumn colIsToBePrinted;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountOpen;
        private DevExpress.XtraGrid.Columns.GridColumn colTerms;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerMsg;
        private DevExpress.XtraGrid.Columns.GridColumn colBillAddress0;
        private DevExpress.XtraGrid.Columns.GridColumn colBillAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colBillAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colBillAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colBillAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colBillAddress5;
        private DevExpress.XtraGrid.Columns.GridColumn colBillCity;
        private DevExpress.XtraGrid.Columns.GridColumn colBillState;
        private DevExpress.XtraGrid.Columns.GridColumn colBillPostalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBillCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colShipAddress0;
        private DevExpress.XtraGrid.Columns.GridColumn colShipAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colShipAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colShipAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colShipAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colShipAddress5;
        private DevExpress.XtraGrid.Columns.GridColumn colShipCity;
        private DevExpress.XtraGrid.Columns.GridColumn colShipState;
        private DevExpress.XtraGrid.Columns.GridColumn colShipPostalCode;
        private DevExpress.XtraGrid.Columns.GridColumn colShipCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colFOB;
        private DevExpress.XtraGrid.Columns.GridColumn colMemo;
        private DevExpress.XtraGrid.Columns.GridColumn colOther;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption006;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption007;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption008;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption009;
        private DevExpress.XtraEditors.GroupControl groupLabelCount;
        private DevExpress.XtraEditors.RadioGroup rbLabelCount;
        private DevExpress.XtraEditors.SimpleButton btnPrintSelected;
        private DevExpress.XtraEditors.SimpleButton btnPrintAll;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cbDateSelection;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.DateEdit dtDateEnd;
        private DevExpress.XtraEditors.DateEdit dtDateBegin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraGrid.Columns.GridColumn colARAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerSalesTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomerTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIsFinanceCharge;
        private DevExpress.XtraGrid.Columns.GridColumn colIsFullyInvoiced;
        private DevExpress.XtraGrid.Columns.GridColumn colIsManuallyClosed;
        private DevExpress.XtraGrid.Columns.GridColumn colIsPending;
        private DevExpress.XtraGrid.Columns.GridColumn colIsToBeEmailed;
        private DevExpress.XtraGrid.Columns.GridColumn colItemSalesTax;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption010;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption011;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOption012;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum001;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum002;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum003;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum004;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum005;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum006;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum007;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum008;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum009;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum010;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum011;
        private DevExpress.XtraGrid.Columns.GridColumn colOrderOptionNum012;
        private DevExpress.XtraGrid.Columns.GridColumn colProject;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxPercentage;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colShipDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeCreated;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeModified;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
    }
}
