/*
 * Loads estimates, sales orders or invoices for a chosen date window into a grid, then turns the
 * grid rows into label rows for the laser or Zebra label reports. btnLoad_Click sets one of the
 * three order-type flags and builds the filters. printOrders later walks all or only the selected
 * grid rows through ProcessRows. ProcessRows uses those flags to fetch each order again by
 * reference number and passes each qualifying detail line to AddDetail. AddDetail fills extension
 * slots by name position, works out the copy count and appends that many rows to dsPickBar, which
 * printOrders creates fresh for each run. The print buttons start disabled and are enabled by the
 * first successful load, so a load has to happen before any printing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using DALROTIX.Quick;

namespace DALROTIX
{
    /// <summary>
    /// This screen loads estimates, sales orders or invoices for a date range and prints one label
    /// row per copy for each qualifying detail line.
    /// </summary>
    public class AlvoLiaInvoice : BaseIIForm
    {
        private DevExpress.XtraEditors.GroupControl groupControl1;
        /// <summary>
        /// btnLoad_Click reads SelectedIndex rather than EditValue, so the order of the radio items
        /// here decides which order type each position loads.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rbOrderType;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnLoad;
        /// <summary>
        /// The designer creates this set and binds the grid to its InvoiceData table. Each load
        /// replaces it with the result of Order.DataList, and the grid is then bound through
        /// dvOrderView instead.
        /// </summary>
        private DALROTIXQuickInvoice dsOrders;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.DateEdit dtDateEnd;
        private DevExpress.XtraEditors.DateEdit dtDateBegin;
        private DevExpress.XtraGrid.GridControl dgOrders;
        /// <summary>
        /// This comes from the parameter object and is used to build every Estimate, SalesOrder,
        /// Invoice and Customer object on this form.
        /// </summary>
        private Session productSession;
        private GridView gridView1;
        /// <summary>
        /// This is a view over the most recently loaded InvoiceData. After a load the grid reads
        /// from it, so printOrders walks rows of the latest load only.
        /// </summary>
        private DataView dvOrderView;
        private DevExpress.XtraEditors.SimpleButton btnPrintAll;
        private DevExpress.XtraEditors.SimpleButton btnPrintSelected;
        private GridColumn colRefNumber;
        private GridColumn colTransDate;
        private GridColumn colClass;
        private GridColumn colSalesRep;
        private GridColumn colShipMethod;
        private GridColumn colPONumber;
        private GridColumn ColToPrint;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// This holds the label rows for one print run. printOrders creates a new set before
        /// collecting, AddDetail appends to it, and the report dialog receives it.
        /// </summary>
        private DataLabelInvoice dsPickBar;
        private AlvoLiaParmCommon companyParm;
        /// <summary>
        /// The constructor fills this once from the session, and every detail line reads it again
        /// in AddDetail.
        /// </summary>
        private string[] ItemFieldNames;               // So we don't have to dimension 9 for each line
        private string[] CustomerFieldNames;

        /// <summary>
        /// btnLoad_Click clears all three flags and then sets the one for the chosen type.
        /// ProcessRows checks estimate first, then sales order, and otherwise falls back to
        /// invoice, so with all three false it looks up invoices.
        /// </summary>
        private bool useInvoice, useSalesOrder, useEstimate;

        private DevExpress.XtraEditors.GroupControl groupLabelCount;
        /// <summary>
        /// AddDetail compares this control's EditValue with the literal "Label", so that item value
        /// must stay in step with the string there.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rbLabelCount;
        private DevExpress.XtraEditors.ComboBoxEdit cbDateSelection;
        private GridColumn colCustomerFullName;
        private GridColumn colCustomerName;
        private GridColumn colIsActive;
        private GridColumn colIsPaid;
        private GridColumn colIsToBePrinted;
        private GridColumn colAmountTotal;
        private GridColumn colAmountOpen;
        private GridColumn colTerms;
        private GridColumn colCustomerMsg;
        private GridColumn colBillAddress0;
        private GridColumn colBillAddress1;
        private GridColumn colBillAddress2;
        private GridColumn colBillAddress3;
        private GridColumn colBillAddress4;
        private GridColumn colBillAddress5;
        private GridColumn colBillCity;
        private GridColumn colBillState;
        private GridColumn colBillPostalCode;
        private GridColumn colBillCountry;
        private GridColumn colShipAddress0;
        private GridColumn colShipAddress1;
        private GridColumn colShipAddress2;
        private GridColumn colShipAddress3;
        private GridColumn colShipAddress4;
        private GridColumn colShipAddress5;
        private GridColumn colShipCity;
        private GridColumn colShipState;
        private GridColumn colShipPostalCode;
        private GridColumn colShipCountry;
        private GridColumn colFOB;
        private GridColumn colMemo;
        private GridColumn colOther;
        private GridColumn colOrderOption001;
        private GridColumn colOrderOption002;
        private GridColumn colOrderOption003;
        private GridColumn colOrderOption004;
        private GridColumn colOrderOption005;
        private GridColumn colOrderOption006;
        private GridColumn colOrderOption007;
        private GridColumn colOrderOption008;
        private GridColumn colOrderOption009;
        private DevExpress.XtraEditors.GroupControl groupLabelNumber;
        /// <summary>
        /// AddDetail compares this control's EditValue with the literal "One". Any other value,
        /// including "Quantity", keeps the truncated order quantity.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rbLabelNumber;

        /// <summary>
        /// Runs only InitializeComponent and leaves companyParm, productSession and both field-name
        /// arrays unset. The public constructor is the one that fills them.
        /// </summary>
        private AlvoLiaInvoice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The session and parameter object are stored before InitializeComponent. The frame
        /// visibility is chosen after it, because the group controls exist only once it has run.
        /// </summary>
        public AlvoLiaInvoice(AlvoLiaParmCommon inParm)
        {
            productSession = inParm.CurrentSession;
            companyParm = inParm;
            InitializeComponent();

            // Only one of the two frames will be enabled
            if (!companyParm.LabelQuantityEnabled.Enabled)
                groupLabelCount.Visible = false;
            else
                groupLabelNumber.Visible = false;

            // The order of these names sets the slot index each extension lands in within
            // AddDetail.
            ItemFieldNames = QuickField.ListItemNames(companyParm.CurrentSession);
            // In AddDetail the order's header extensions, not the customer record's, are matched
            // against these names.
            CustomerFieldNames = QuickField.ListCustomerNames(companyParm.CurrentSession);

            // Load parmlet
            ParmletWindow[] parmletList = new ParmletWindow[] {
                new ParmletGridAdv ("LabelInvoice", companyParm.ApplicationParm, dgOrders, this),
            };

            // The grid parmlet ties dgOrders to the application parameters under the key
            // "LabelInvoice".
            SetParmlet(parmletList);                                        // Load Parmlets
            cbDateSelection.Properties.Items.AddRange(DALROTIXDate.DisplayNames);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            rbOrderType = new DevExpress.XtraEditors.RadioGroup();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            cbDateSelection = new DevExpress.XtraEditors.ComboBoxEdit();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            dtDateEnd = new DevExpress.XtraEditors.DateEdit();
            dtDateBegin = new DevExpress.XtraEditors.DateEdit();
            btnLoad = new DevExpress.XtraEditors.SimpleButton();
            dsOrders = new DALROTIXQuickInvoice();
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
            this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
            this.groupLabelCount = new DevExpress.XtraEditors.GroupControl();
            this.rbLabelCount = new DevExpress.XtraEditors.RadioGroup();
            this.groupLabelNumber = new DevExpress.XtraEditors.GroupControl();
            this.rbLabelNumber = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbOrderType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabelCount)).BeginInit();
            this.groupLabelCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbLabelCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabelNumber)).BeginInit();
            this.groupLabelNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbLabelNumber.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseFormBarManager
            // 
            this.BaseFormBarManager.MaxItemId = 1;
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.rbOrderType);
            this.groupControl1.Location = new System.Drawing.Point(7, 7);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(113, 87);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Order Type";
            // 
            // rbOrderType
            // 
            this.rbOrderType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbOrderType.EditValue = "Invoice";
            this.rbOrderType.Location = new System.Drawing.Point(2, 20);
            this.rbOrderType.Name = "rbOrderType";
            this.rbOrderType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Estimate", "Estimate"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("SalesOrder", "Sales Order"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Invoice", "Invoice")});
            this.rbOrderType.Size = new System.Drawing.Size(109, 65);
            this.rbOrderType.TabIndex = 0;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.cbDateSelection);
            this.groupControl2.Controls.Add(this.label2);
            this.groupControl2.Controls.Add(this.label1);
            this.groupControl2.Controls.Add(this.dtDateEnd);
            this.groupControl2.Controls.Add(this.dtDateBegin);
            this.groupControl2.Location = new System.Drawing.Point(133, 7);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(187, 85);
            this.groupControl2.TabIndex = 5;
            this.groupControl2.Text = "Date Selection";
            // 
            // cbDateSelection
            // 
            this.cbDateSelection.Location = new System.Drawing.Point(7, 21);
            this.cbDateSelection.Name = "cbDateSelection";
            this.cbDateSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDateSelection.Size = new System.Drawing.Size(166, 20);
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
            this.dtDateEnd.EditValueChanged += new System.EventHandler(this.DateEnd_EditValueChanged);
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
            this.dtDateBegin.EditValueChanged += new System.EventHandler(this.DateBegin_EditValueChanged);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(353, 14);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(85, 20);
            this.btnLoad.TabIndex = 6;
            this.btnLoad.Text = "Load Orders";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // dsOrders
            // 
            this.dsOrders.DataSetName = "DALROTIXQuickInvoice";
            this.dsOrders.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsOrders.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgOrders
            // 
            this.dgOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgOrders.DataSource = this.dsOrders.InvoiceData;
            this.dgOrders.EmbeddedNavigator.Name = "";
            this.dgOrders.Location = new System.Drawing.Point(13, 175);
            this.dgOrders.MainView = this.gridView1;
            this.dgOrders.Name = "dgOrders";
            this.dgOrders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.dgOrders.Size = new System.Drawing.Size(508, 260);
            this.dgOrders.TabIndex = 7;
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
            this.colOrderOption009});
            this.gridView1.GridControl = this.dgOrders;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            // 
            // colRefNumber
            // 
            this.colRefNumber.Caption = "Ref Number";
            this.colRefNumber.FieldName = "RefNumber";
            this.colRefNumber.Name = "colRefNumber";
            this.colRefNumber.OptionsColumn.ReadOnly = true;
            this.colRefNumber.Visible = true;
            this.colRefNumber.VisibleIndex = 0;
            this.colRefNumber.Width = 32;
            // 
            // colTransDate
            // 
            this.colTransDate.Caption = "Trans Date";
            this.colTransDate.FieldName = "TransDate";
            this.colTransDate.Name = "colTransDate";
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
            this.colClass.OptionsColumn.ReadOnly = true;
            this.colClass.Width = 20;
            // 
            // colSalesRep
            // 
            this.colSalesRep.Caption = "Sales Rep";
            this.colSalesRep.FieldName = "SalesRep";
            this.colSalesRep.Name = "colSalesRep";
            this.colSalesRep.OptionsColumn.ReadOnly = true;
            this.colSalesRep.Width = 20;
            // 
            // colShipMethod
            // 
            this.colShipMethod.Caption = "Ship Method";
            this.colShipMethod.FieldName = "ShipMethod";
            this.colShipMethod.Name = "colShipMethod";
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
            this.ColToPrint.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // colCustomerFullName
            // 
            this.colCustomerFullName.Caption = "Customer FullName";
            this.colCustomerFullName.FieldName = "CustomerFullName";
            this.colCustomerFullName.Name = "colCustomerFullName";
            // 
            // colCustomerName
            // 
            this.colCustomerName.Caption = "Customer Name";
            this.colCustomerName.FieldName = "CustomerName";
            this.colCustomerName.Name = "colCustomerName";
            this.colCustomerName.Visible = true;
            this.colCustomerName.VisibleIndex = 4;
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // colIsPaid
            // 
            this.colIsPaid.Caption = "IsPaid";
            this.colIsPaid.FieldName = "IsPaid";
            this.colIsPaid.Name = "colIsPaid";
            // 
            // colIsToBePrinted
            // 
            this.colIsToBePrinted.Caption = "IsToBePrinted";
            this.colIsToBePrinted.FieldName = "IsToBePrinted";
            this.colIsToBePrinted.Name = "colIsToBePrinted";
            // 
            // colAmountTotal
            // 
            this.colAmountTotal.Caption = "AmountTotal";
            this.colAmountTotal.FieldName = "AmountTotal";
            this.colAmountTotal.Name = "colAmountTotal";
            // 
            // colAmountOpen
            // 
            this.colAmountOpen.Caption = "AmountOpen";
            this.colAmountOpen.FieldName = "AmountOpen";
            this.colAmountOpen.Name = "colAmountOpen";
            // 
            // colTerms
            // 
            this.colTerms.Caption = "Terms";
            this.colTerms.FieldName = "Terms";
            this.colTerms.Name = "colTerms";
            // 
            // colCustomerMsg
            // 
            this.colCustomerMsg.Caption = "CustomerMsg";
            this.colCustomerMsg.FieldName = "CustomerMsg";
            this.colCustomerMsg.Name = "colCustomerMsg";
            // 
            // colBillAddress0
            // 
            this.colBillAddress0.Caption = "BillAddress0";
            this.colBillAddress0.FieldName = "BillAddress0";
            this.colBillAddress0.Name = "colBillAddress0";
            // 
            // colBillAddress1
            // 
            this.colBillAddress1.Caption = "BillAddress1";
            this.colBillAddress1.FieldName = "BillAddress1";
            this.colBillAddress1.Name = "colBillAddress1";
            // 
            // colBillAddress2
            // 
            this.colBillAddress2.Caption = "BillAddress2";
            this.colBillAddress2.FieldName = "BillAddress2";
            this.colBillAddress2.Name = "colBillAddress2";
            // 
            // colBillAddress3
            // 
            this.colBillAddress3.Caption = "BillAddress3";
            this.colBillAddress3.FieldName = "BillAddress3";
            this.colBillAddress3.Name = "colBillAddress3";
            // 
            // colBillAddress4
            // 
            this.colBillAddress4.Caption = "BillAddress4";
            this.colBillAddress4.FieldName = "BillAddress4";
            this.colBillAddress4.Name = "colBillAddress4";
            // 
            // colBillAddress5
            // 
            this.colBillAddress5.Caption = "BillAddress5";
            this.colBillAddress5.FieldName = "BillAddress5";
            this.colBillAddress5.Name = "colBillAddress5";
            // 
            // colBillCity
            // 
            this.colBillCity.Caption = "BillCity";
            this.colBillCity.FieldName = "BillCity";
            this.colBillCity.Name = "colBillCity";
            // 
            // colBillState
            // 
            this.colBillState.Caption = "BillState";
            this.colBillState.FieldName = "BillState";
            this.colBillState.Name = "colBillState";
            // 
            // colBillPostalCode
            // 
            this.colBillPostalCode.Caption = "BillPostalCode";
            this.colBillPostalCode.FieldName = "BillPostalCode";
            this.colBillPostalCode.Name = "colBillPostalCode";
            // 
            // colBillCountry
            // 
            this.colBillCountry.Caption = "BillCountry";
            this.colBillCountry.FieldName = "BillCountry";
            this.colBillCountry.Name = "colBillCountry";
            // 
            // colShipAddress0
            // 
            this.colShipAddress0.Caption = "ShipAddress0";
            this.colShipAddress0.FieldName = "ShipAddress0";
            this.colShipAddress0.Name = "colShipAddress0";
            // 
            // colShipAddress1
            // 
            this.colShipAddress1.Caption = "ShipAddress1";
            this.colShipAddress1.FieldName = "ShipAddress1";
            this.colShipAddress1.Name = "colShipAddress1";
            // 
            // colShipAddress2
            // 
            this.colShipAddress2.Caption = "ShipAddress2";
            this.colShipAddress2.FieldName = "ShipAddress2";
            this.colShipAddress2.Name = "colShipAddress2";
            // 
            // colShipAddress3
            // 
            this.colShipAddress3.Caption = "ShipAddress3";
            this.colShipAddress3.FieldName = "ShipAddress3";
            this.colShipAddress3.Name = "colShipAddress3";
            // 
            // colShipAddress4
            // 
            this.colShipAddress4.Caption = "ShipAddress4";
            this.colShipAddress4.FieldName = "ShipAddress4";
            this.colShipAddress4.Name = "colShipAddress4";
            // 
            // colShipAddress5
            // 
            this.colShipAddress5.Caption = "ShipAddress5";
            this.colShipAddress5.FieldName = "ShipAddress5";
            this.colShipAddress5.Name = "colShipAddress5";
            // 
            // colShipCity
            // 
            this.colShipCity.Caption = "ShipCity";
            this.colShipCity.FieldName = "ShipCity";
            this.colShipCity.Name = "colShipCity";
            // 
            // colShipState
            // 
            this.colShipState.Caption = "ShipState";
            this.colShipState.FieldName = "ShipState";
            this.colShipState.Name = "colShipState";
            // 
            // colShipPostalCode
            // 
            this.colShipPostalCode.Caption = "ShipPostalCode";
            this.colShipPostalCode.FieldName = "ShipPostalCode";
            this.colShipPostalCode.Name = "colShipPostalCode";
            // 
            // colShipCountry
            // 
            this.colShipCountry.Caption = "ShipCountry";
            this.colShipCountry.FieldName = "ShipCountry";
            this.colShipCountry.Name = "colShipCountry";
            // 
            // colFOB
            // 
            this.colFOB.Caption = "FOB";
            this.colFOB.FieldName = "FOB";
            this.colFOB.Name = "colFOB";
            // 
            // colMemo
            // 
            this.colMemo.Caption = "Memo";
            this.colMemo.FieldName = "Memo";
            this.colMemo.Name = "colMemo";
            // 
            // colOther
            // 
            this.colOther.Caption = "Other";
            this.colOther.FieldName = "Other";
            this.colOther.Name = "colOther";
            // 
            // colOrderOption001
            // 
            this.colOrderOption001.Caption = "OrderOption001";
            this.colOrderOption001.FieldName = "OrderOption001";
            this.colOrderOption001.Name = "colOrderOption001";
            // 
            // colOrderOption002
            // 
            this.colOrderOption002.Caption = "OrderOption002";
            this.colOrderOption002.FieldName = "OrderOption002";
            this.colOrderOption002.Name = "colOrderOption002";
            // 
            // colOrderOption003
            // 
            this.colOrderOption003.Caption = "OrderOption003";
            this.colOrderOption003.FieldName = "OrderOption003";
            this.colOrderOption003.Name = "colOrderOption003";
            // 
            // colOrderOption004
            // 
            this.colOrderOption004.Caption = "OrderOption004";
            this.colOrderOption004.FieldName = "OrderOption004";
            this.colOrderOption004.Name = "colOrderOption004";
            // 
            // colOrderOption005
            // 
            this.colOrderOption005.Caption = "OrderOption005";
            this.colOrderOption005.FieldName = "OrderOption005";
            this.colOrderOption005.Name = "colOrderOption005";
            // 
            // colOrderOption006
            // 
            this.colOrderOption006.Caption = "OrderOption006";
            this.colOrderOption006.FieldName = "OrderOption006";
            this.colOrderOption006.Name = "colOrderOption006";
            // 
            // colOrderOption007
            // 
            this.colOrderOption007.Caption = "OrderOption007";
            this.colOrderOption007.FieldName = "OrderOption007";
            this.colOrderOption007.Name = "colOrderOption007";
            // 
            // colOrderOption008
            // 
            this.colOrderOption008.Caption = "OrderOption008";
            this.colOrderOption008.FieldName = "OrderOption008";
            this.colOrderOption008.Name = "colOrderOption008";
            // 
            // colOrderOption009
            // 
            this.colOrderOption009.Caption = "OrderOption009";
            this.colOrderOption009.FieldName = "OrderOption009";
            this.colOrderOption009.Name = "colOrderOption009";
            // 
            // btnPrintAll
            // 
            this.btnPrintAll.Enabled = false;
            this.btnPrintAll.Location = new System.Drawing.Point(353, 42);
            this.btnPrintAll.Name = "btnPrintAll";
            this.btnPrintAll.Size = new System.Drawing.Size(85, 20);
            this.btnPrintAll.TabIndex = 9;
            this.btnPrintAll.Text = "Print All";
            this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
            // 
            // btnPrintSelected
            // 
            this.btnPrintSelected.Enabled = false;
            this.btnPrintSelected.Location = new System.Drawing.Point(353, 70);
            this.btnPrintSelected.Name = "btnPrintSelected";
            this.btnPrintSelected.Size = new System.Drawing.Size(85, 20);
            this.btnPrintSelected.TabIndex = 10;
            this.btnPrintSelected.Text = "Print Selected";
            this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
            // 
            // groupLabelCount
            // 
            this.groupLabelCount.Controls.Add(this.rbLabelCount);
            this.groupLabelCount.Location = new System.Drawing.Point(7, 98);
            this.groupLabelCount.Name = "groupLabelCount";
            this.groupLabelCount.Size = new System.Drawing.Size(113, 70);
            this.groupLabelCount.TabIndex = 11;
            this.groupLabelCount.Text = "Label Count";
            // 
            // rbLabelCount
            // 
            this.rbLabelCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbLabelCount.EditValue = "Label";
            this.rbLabelCount.Location = new System.Drawing.Point(2, 20);
            this.rbLabelCount.Name = "rbLabelCount";
            this.rbLabelCount.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Quantity", "Order Quantity"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Label", "Label Qty")});
            this.rbLabelCount.Size = new System.Drawing.Size(109, 48);
            this.rbLabelCount.TabIndex = 0;
            // 
            // groupLabelNumber
            // 
            this.groupLabelNumber.Controls.Add(this.rbLabelNumber);
            this.groupLabelNumber.Location = new System.Drawing.Point(133, 99);
            this.groupLabelNumber.Name = "groupLabelNumber";
            this.groupLabelNumber.Size = new System.Drawing.Size(113, 70);
            this.groupLabelNumber.TabIndex = 12;
            this.groupLabelNumber.Text = "Label Count";
            // 
            // rbLabelNumber
            // 
            this.rbLabelNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbLabelNumber.EditValue = "One";
            this.rbLabelNumber.Location = new System.Drawing.Point(2, 20);
            this.rbLabelNumber.Name = "rbLabelNumber";
            this.rbLabelNumber.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Quantity", "Order Quantity"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("One", "One Per Line")});
            this.rbLabelNumber.Size = new System.Drawing.Size(109, 48);
            this.rbLabelNumber.TabIndex = 0;
            // 
            // AlvoLiaInvoice
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(528, 456);
            this.Controls.Add(this.groupLabelNumber);
            this.Controls.Add(this.dgOrders);
            this.Controls.Add(this.groupLabelCount);
            this.Controls.Add(this.btnPrintSelected);
            this.Controls.Add(this.btnPrintAll);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "AlvoLiaInvoice";
            this.helpBaseForm.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sales Order/Invoice Labels";
            this.Load += new System.EventHandler(this.AlvoLiaInvoice_Load);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.groupControl2, 0);
            this.Controls.SetChildIndex(this.btnLoad, 0);
            this.Controls.SetChildIndex(this.btnPrintAll, 0);
            this.Controls.SetChildIndex(this.btnPrintSelected, 0);
            this.Controls.SetChildIndex(this.groupLabelCount, 0);
            this.Controls.SetChildIndex(this.dgOrders, 0);
            this.Controls.SetChildIndex(this.groupLabelNumber, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbOrderType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbDateSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabelCount)).EndInit();
            this.groupLabelCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbLabelCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLabelNumber)).EndInit();
            this.groupLabelNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbLabelNumber.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void AlvoLiaInvoice_Load(object sender, EventArgs e)
        {
            // A stored value that matches none of the radio item values leaves no item selected,
            // and btnLoad_Click then loads invoices through its default case.
            rbOrderType.EditValue = companyParm.OrderType.Value;
            cbDateSelection.Properties.Items.AddRange(DALROTIXDate.DisplayNames);

            // Set defaults
            cbDateSelection.EditValue = companyParm.InvoiceDate.Value;
            // Both dates start at today, and the end date cannot be set before the begin date.
            dtDateBegin.DateTime = dtDateEnd.DateTime = DateTime.Today;
            // Without this minimum the end editor would accept a date before today's begin date
            // until the begin date was first changed.
            dtDateEnd.Properties.MinValue = dtDateBegin.DateTime;
        }

        /// <summary>
        /// Setting dtDateEnd.DateTime below raises DateEnd_EditValueChanged. That handler then
        /// finds the end equal to the begin date and changes nothing.
        /// </summary>
        private void DateBegin_EditValueChanged(object sender, EventArgs e)
        {
            // Moving the begin date past the end date pulls the end date along, and the new
            // minimum keeps the range ordered.
            if (dtDateBegin.DateTime > dtDateEnd.DateTime)
                dtDateEnd.DateTime = dtDateBegin.DateTime;

            dtDateEnd.Properties.MinValue = dtDateBegin.DateTime;
        }

        private void DateEnd_EditValueChanged(object sender, EventArgs e)
        {
            // An end date earlier than the begin date snaps back to the begin date.
            if (dtDateEnd.DateTime < dtDateBegin.DateTime)
                dtDateEnd.DateTime = dtDateBegin.DateTime;
        }

        /// <summary>
        /// The begin and end editors are usable only for the custom date option. Other options use
        /// a date descriptor when loading.
        /// </summary>
        private void cbDateSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo's text is turned back into an option by DALROTIXDate.Search, and the same
            // lookup is repeated in btnLoad_Click.
            enDateOption selectedValue = DALROTIXDate.Search(cbDateSelection.EditValue.ToString());
            if (selectedValue == enDateOption.CustomDate)
                dtDateBegin.Enabled = dtDateEnd.Enabled = true;
            else
                dtDateBegin.Enabled = dtDateEnd.Enabled = false;
        }

        /// <summary>
        /// Builds a filter list made of a custom filter and a date filter, then replaces the grid's
        /// data with the orders Order.DataList returns for the chosen type.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            enObjectType objectType;
            // The waiting window is shown before the try, so the finally closes it whether the
            // load succeeds or fails.
            Waiting statusWaiting = new Waiting("Loading records...", helpBaseForm.HelpNamespace);
            statusWaiting.Show();
            try
            {
                List<Filter> companyFilter = new List<Filter>();
                // These flags are set only on load. ProcessRows uses the type that was last
                // loaded, not the current radio choice, so the grid rows and the lookup type stay
                // consistent.
                useInvoice = useSalesOrder = useEstimate = false;
                // Indexes follow the radio items: 0 Estimate, 1 Sales Order. Anything else,
                // including no selection, loads invoices.
                switch (rbOrderType.SelectedIndex)
                {
                    case 0:
                        new Estimate(productSession);
                        useEstimate = true;
                        objectType = enObjectType.Estimate;
                        break;
                    case 1:
                        new SalesOrder(productSession);
                        useSalesOrder = true;
                        objectType = enObjectType.SalesOrder;
                        break;
                    default:
                        new Invoice(productSession);
                        useInvoice = true;
                        objectType = enObjectType.Invoice;
                        break;
                }

                // The same custom filter is passed again when ProcessRows fetches each order by
                // reference number.
                companyFilter.Add(new Filter(new DALROTIXGuidCustom()));

                enDateOption selectedValue = DALROTIXDate.Search(cbDateSelection.EditValue.ToString());
                if (selectedValue == enDateOption.CustomDate)
                {
                    // The custom range filters on date modified, not transaction date.
                    Filter dates = new Filter(enFilterType.DateModified);
                    // Both ends come straight from the editors. Only this custom branch uses them,
                    // and every other option sends its descriptor instead.
                    dates.DateRangeBegin = dtDateBegin.DateTime;
                    dates.DateRangeEnd = dtDateEnd.DateTime;

                    companyFilter.Add(dates);
                }
                else
                    companyFilter.Add(new Filter(enFilterType.DateModifiedDescriptor, selectedValue));

                // A new data set and view replace the old ones on each load, so earlier results
                // are not kept.
                dsOrders = Order.DataList(companyParm, objectType, companyFilter.ToArray());
                // After this line the grid is bound to the view, no longer to the designer's
                // InvoiceData table.
                dvOrderView = new DataView(dsOrders.InvoiceData);
                dgOrders.DataSource = dvOrderView;
                doFilter();

                // Printing is enabled only after a load completes. A failed load leaves the
                // buttons as they were.
                btnPrintAll.Enabled = true;
                btnPrintSelected.Enabled = true;
            }
            catch (Exception error)
            {
                // A failed load shows this dialog. The data set and the grid keep whatever they
                // were given before the failure.
                using (DALROTIXError errorDialog = new DALROTIXError(error, helpBaseForm.HelpNamespace))
                    errorDialog.ShowDialog();
            }
            finally
            {
                statusWaiting.Close();
            }
        }

        private void doFilter()
        {
        }

        private void btnPrintAll_Click(object sender, System.EventArgs e)
        {
            // Load records and print all labels to the right printer
            printOrders(true);
        }

        private void btnPrintSelected_Click(object sender, System.EventArgs e)
        {
            // Load records and print selected labels to the right printer
            printOrders(false);
        }

        // Entry to Print orders
        private void printOrders(bool all)
        {
            DataRow workingRow;

            // A fresh data set is made for each run, so labels never accumulate across prints.
            dsPickBar = new DataLabelInvoice();

            try
            {
                // Row handles from this view are used below, so walking "all" follows the grid's
                // current sorting as well as its filtering.
                GridView fullView = (GridView)dgOrders.MainView;

                // Process all
                if (all)
                {
                    // Initialize progress bar so that each step equals number of orders
                    base.ProgBarStart(fullView.RowCount);
                    // Only rows in the grid view are walked, in view order, so rows hidden by the
                    // view's filter are not printed.
                    for (int x = 0; x < fullView.RowCount; x++)
                    {
                        workingRow = fullView.GetDataRow(x);
                        ProcessRows(workingRow);
                    }
                }
                else
                {
                    // The progress bar is sized by the selected count, and ProcessRows steps it
                    // once for each selected row.
                    base.ProgBarStart(fullView.SelectedRowsCount);
                    foreach (int x in fullView.GetSelectedRows())
                    {
                        // GetSelectedRows returns view row handles, so GetDataRow maps each handle
                        // back to its underlying InvoiceData row.
                        workingRow = fullView.GetDataRow(x);
                        ProcessRows(workingRow);
                    }
                }
            }
            catch (Exception error)
            {
                // Any error while collecting discards all labels gathered so far. The return skips
                // printing, but the finally still ends the progress bar.
                using (DALROTIXError errorDialog = new DALROTIXError("Label Error", error, helpBaseForm.HelpNamespace))
                    errorDialog.ShowDialog();
                return;
            }
            finally
            {
                base.ProgBarEnd();
            }

            // All data is loaded now print based on printer type
            if (dsPickBar.LabelData.Count > 0)
            {
                // Each DALROTIXReportExpress pairs a report object with a report name from
                // companyParm under the invoice prefix. The edit dialog receives the laser entry
                // first and the Zebra entry second.
                rptLabelLaser rptLaser = new rptLabelLaser();
                DALROTIXReportExpress repLaser = new DALROTIXReportExpress(companyParm.PrefixINV, companyParm.RepNameINVLaser5162, companyParm, rptLaser);

                rptLabelZebra4X2 rptZebra = new rptLabelZebra4X2();
                DALROTIXReportExpress repZebra = new DALROTIXReportExpress(companyParm.PrefixINV, companyParm.RepNameINVZebra4X2, companyParm, rptZebra);

                // Both the laser and the Zebra layouts are offered, and the report prints directly
                // without a preview.
                using (DALROTIXReportExpressEdit reportEdit = new DALROTIXReportExpressEdit(companyParm.PrefixINV, enReportPrint.DirectPrintNoPreview, dsPickBar, companyParm, new DALROTIXReportExpress[] { repLaser, repZebra }))
                    reportEdit.ShowDialog();
            }
            else
                XtraMessageBox.Show("No labels to print", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Process psecified rows
        private void ProcessRows(DataRow workingRow)
        {
            // A new customer is built for every row, even when the lookup is turned off, because
            // AddDetail always reads its Account.
            Customer workingCustomer = new Customer(productSession);

            // The progress bar steps before any lookup, so it advances even for rows that fail or
            // are skipped.
            base.ProgBarStep();

            // The cast sits outside the try below. A row whose RefNumber is DBNull or null throws
            // out of ProcessRows, and printOrders then abandons the whole run with no labels
            // printed.
            string invoiceRefNumber = (string)workingRow["RefNumber"];
            try
            {
                // The order is fetched again rather than read from the grid, so the detail lines
                // and the extension values come from this lookup.
                Order orderFound;
                if (useEstimate)
                    orderFound = new Estimate(productSession);
                else if (useSalesOrder)
                    orderFound = new SalesOrder(productSession);
                else
                    orderFound = new Invoice(productSession);

                // An order that can't be found again by reference number is skipped silently.
                if (orderFound.Find(new Filter(enFilterType.RefNumberEqual, invoiceRefNumber), new Filter(enFilterType.txnType), new Filter(new DALROTIXGuidCustom())))               // Now get the whole thing
                {
                    // The customer is looked up by the fetched order's CustomerName, not by any
                    // column of the grid row.
                    try
                    {
                        // A failed customer lookup is ignored. The customer then stays as
                        // constructed, and its Account is what goes on the label.
                        if (companyParm.InvoiceLoadCustomer.Enabled)    // Get customer if we need to
                            workingCustomer.Find(orderFound.CustomerName);
                    }
                    catch { }   // Got nuthin but dump out.

                    // Both counters advance only for lines that get processed, so line numbers
                    // skip the ignored lines.
                    int lineItemNo = 1;
                    int caseItemCount = 0;
                    foreach (OrderDetail workingDetail in orderFound.DetailLines)
                    {
                        // Lines with Quantity below 1 (negative, zero or fractional) get no label
                        // and do not use up a line number.
                        if (workingDetail.Quantity >= 1)                // Ignore neg lines
                            AddDetail(orderFound, workingDetail, workingCustomer, lineItemNo++, (++caseItemCount));
                    }
                }
            }
            catch (Exception error)
            {
                // An error here shows a dialog and returns normally, so printOrders moves on to
                // the next row. Label rows already added for this order stay in dsPickBar.
                using (DALROTIXError errorDialog = new DALROTIXError("Label Error", error, helpBaseForm.HelpNamespace))
                    errorDialog.ShowDialog();
            }
        }

        // Add the detail line
        private void AddDetail(Order workingOrder, OrderDetail workingDetail, Customer workingCustomer, int lineNo, int casecount)
        {
            // Any error in this method shows the dialog and drops only the current detail line.
            // Rows added earlier in the run are kept.
            try
            {
                // Get the item and customer extensions
                string[] workingItemField = new string[CCRQParmCommon.NumberOfItemFields];
                DataExt[] detailExtensions;
                // Errors while mapping item extensions are swallowed here, so a bad extension
                // never cancels the label itself.
                try
                {
                    // Same mapping for item extensions. A name missing from ItemFieldNames stops
                    // the loop, so later item extensions stay null.
                    detailExtensions = workingDetail.ExtensionList();
                    if (detailExtensions != null)
                        for (int exts = 0; exts < detailExtensions.Length; exts++)
                            workingItemField[Array.IndexOf(ItemFieldNames, detailExtensions[exts].FullName)] = detailExtensions[exts].ExtFieldValue;
                }
                catch { }   // SO THAT IF WE GO BAD - RAISE NO ERROR

                // Array.IndexOf returns -1 for an extension name not in CustomerFieldNames. Index
                // -1 throws, and the empty catch then drops every header extension after it,
                // leaving those slots null.
                string[] workingCustomerField = new string[CCRQParmCommon.NumberOfCustomerFields + 1];  // Reserve bomb space
                try
                {
                    // These are the order's header extensions. Each one lands in the slot that
                    // matches its name's position in CustomerFieldNames.
                    DataExt[] headerExtensions = workingOrder.ExtensionList();
                    if (headerExtensions != null)
                        for (int exts = 0; exts < headerExtensions.Length; exts++)
                            workingCustomerField[Array.IndexOf(CustomerFieldNames, headerExtensions[exts].FullName)] = headerExtensions[exts].ExtFieldValue;
                }
                catch { }   // SO THAT IF WE GO BAD - RAISE NO ERROR

                // The cast truncates fractional quantities, so 2.7 gives 2 labels. Lines below 1
                // never reach here.
                int NumberToPrint = (int)workingDetail.Quantity;  // Start with quantity

                // Limit to number of items
                if (companyParm.LabelQuantityEnabled.Enabled)
                {
                    // The cast yields null for a non-string EditValue, and then the order quantity
                    // is kept.
                    string readLabelCount = rbLabelCount.EditValue as string;
                    // In Label mode, a numeric label quantity replaces the order quantity, and a
                    // non-numeric "0" or negative value cancels the line further down. "Q" keeps
                    // the order quantity. Any other text keeps it too, unless QLimit is enabled,
                    // in which case it cancels the line.
                    if (readLabelCount != null && readLabelCount == "Label")
                    {
                        // The label quantity is read as text from the detail field that the
                        // LabelQuantity setting maps to.
                        string RawQLabelQty = workingDetail.getField(companyParm.LabelQuantity.mapClassification());
                        // For example, an order quantity of 10 with a field value of "4" prints 4
                        // labels, and a field value of "-2" prints none.
                        if (DALROTIXConvert.IsNumeric(RawQLabelQty))
                            NumberToPrint = DALROTIXConvert.Int(RawQLabelQty);
                        else if (companyParm.QLimit.Enabled && RawQLabelQty.ToUpper() != "Q") // Either non-numeric or q
                            NumberToPrint = 0;  // Cancel print
                    }
                }
                else
                {
                    // This frame's choice is read only when label quantity is turned off, and only
                    // this frame is visible then.
                    string readLabelCount = rbLabelNumber.EditValue as string;
                    // In One mode every line gets exactly one label. Quantity mode keeps the
                    // truncated order quantity.
                    if (readLabelCount != null && readLabelCount == "One")
                        NumberToPrint = 1;
                }

                // Return - No print
                if (NumberToPrint < 1)
                    return;

                // Just check
                if (NumberToPrint > 100)
                {
                    // The default button is No, so pressing Enter skips the line rather than
                    // printing over 100 labels.
                    if (XtraMessageBox.Show("Do you want to print " + NumberToPrint.ToString() + " Labels for item " + workingDetail.ItemRefName + "?", "Just Checking...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                }

                // Bar Code
                DALROTIXBarCode itemBarCode = new DALROTIXBarCode(enBarCodeType.Code128);

                // Add record to label
                DataLabelInvoice.LabelDataRow labelRow = dsPickBar.LabelData.NewLabelDataRow();

                // Load from invoice
                labelRow.RefNumber = workingOrder.FullName;
                // The label's header values, including RefNumber just above, come from the fetched
                // order, not from the grid row.
                labelRow.Customer = workingOrder.CustomerName;
                labelRow.ShipDate = workingOrder.ShipDate;
                labelRow.OrderDate = workingOrder.TxnDate;
                labelRow.Class = workingOrder.Class;
                labelRow.PONumber = workingOrder.PONumber;
                // If the lookup was turned off or failed, this is the Account of the customer as
                // it was constructed.
                labelRow.Account = workingCustomer.Account;
                // Only the first seven header extension slots reach the label. The rest are not
                // used.
                labelRow.OrderCustomField00 = workingCustomerField[0];
                // The slot numbers follow CustomerFieldNames order, so slot 0 holds the extension
                // whose name comes first in that list.
                labelRow.OrderCustomField01 = workingCustomerField[1];
                labelRow.OrderCustomField02 = workingCustomerField[2];
                labelRow.OrderCustomField03 = workingCustomerField[3];
                labelRow.OrderCustomField04 = workingCustomerField[4];
                labelRow.OrderCustomField05 = workingCustomerField[5];
                labelRow.OrderCustomField06 = workingCustomerField[6];

                // Details                          
                labelRow.Line = lineNo;
                // ItemRefName also serves as the barcode text further down.
                labelRow.ItemID = workingDetail.ItemRefName;
                labelRow.Description = workingDetail.Description;
                // This is always the order quantity, even when the copy count came from the label
                // quantity or One mode. In One mode a line with quantity 10 prints a single label
                // that shows 10.
                labelRow.Quantity = workingDetail.Quantity;
                // The label's Price field is filled from the detail line's Rate.
                labelRow.Price = workingDetail.Rate;
                // Only the first five item extension slots reach the label.
                labelRow.DetailCustomField00 = workingItemField[0];
                labelRow.DetailCustomField01 = workingItemField[1];
                labelRow.DetailCustomField02 = workingItemField[2];
                labelRow.DetailCustomField03 = workingItemField[3];
                labelRow.DetailCustomField04 = workingItemField[4];

                try
                {
                    // The barcode image is set only when the item ID is valid for Code128.
                    // Otherwise BarCodeLabelID stays unset. A barcode error shows a dialog, but
                    // the label row is still added.
                    string Barcode = labelRow.ItemID;
                    // A null item ID skips the barcode without calling Valid.
                    if (Barcode != null && itemBarCode.Valid(Barcode))
                    {
                        // The code and the display setting are set before Image is read, so the
                        // image reflects both.
                        itemBarCode.Code = Barcode;
                        itemBarCode.DisplayCode = false;
                        labelRow.BarCodeLabelID = itemBarCode.Image;
                    }
                }
                catch (Exception error)
                {
                    // The barcode error is reported here and not passed up, so the code below
                    // still adds the label row.
                    using (DALROTIXError errorDialog = new DALROTIXError("Bar Code Error", error, helpBaseForm.HelpNamespace))
                        errorDialog.ShowDialog();
                }

                // The first copy is added here, and the loop below imports NumberToPrint - 1 more.
                // For example, 3 gives 1 + 2 = 3 identical rows, each with the same barcode image.
                dsPickBar.LabelData.AddLabelDataRow(labelRow);

                // Now, add multiple copies if we need to
                if (NumberToPrint > 1)
                {
                    // If an error stops this loop partway, the copies already imported stay in
                    // dsPickBar and will be printed.
                    for (int addlCopies = 1; addlCopies < NumberToPrint; addlCopies++)
                        dsPickBar.LabelData.ImportRow(labelRow);
                }
            }
            catch (Exception error)
            {
                // The message names the failing step, and printOrders carries on with the next
                // detail line.
                using (DALROTIXError errorDialog = new DALROTIXError("Cannot add detail line", error, helpBaseForm.HelpNamespace))
                    errorDialog.ShowDialog();
            }
        }
    }
}
