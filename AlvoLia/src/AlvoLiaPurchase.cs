/*
 * Loads purchase orders for either a named date option or a custom begin and end range into a
 * multi-select grid, then turns the chosen orders into label rows and opens a report dialog to
 * print them. The load fills dsOrders through PurchaseOrder.DataList and rebinds the grid to a
 * DataView, and only after that are the print buttons enabled. Printing walks every row in view or
 * only the selected ones. ProcessRows fetches each order again with its lines, and AddDetail adds
 * label rows for each line, placing item and vendor extension values by their positions in the
 * name lists read at construction. The finished label set goes to a report edit dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors; 
using DevExpress.XtraEditors.Repository; 
using DevExpress.XtraGrid.Columns; 
using DevExpress.XtraGrid.Views.Grid; 
using DevExpress.XtraGrid.Views.Base; 
using DevExpress.XtraGrid.Views.Grid.ViewInfo; 
using DALROTIX.Quick;


namespace DALROTIX {
/// <summary>
/// Form that loads purchase orders for a date range and builds one label row per unit to print, for
/// every order in the grid or for the selected ones.
/// </summary>
public class AlvoLiaPurchase : BaseIIForm
{
    #region Members

    /// <summary>
    /// Session taken from the settings object in the public constructor; every PurchaseOrder and
    /// Item lookup on this form is built on it.
    /// </summary>
    private Session					productSession;
    /// <summary>
    /// View over the PurchaseData table of the latest load; the grid is bound to it after each
    /// successful load.
    /// </summary>
    private DataView				dvOrderView;
    /// <summary>
    /// Settings read throughout the form: the date option, the label-quantity switches, QLimit,
    /// POLoadItem and the report settings passed to each report.
    /// </summary>
    private AlvoLiaParmCommon		companyParm;
    /// <summary>
    /// Position of a name in this array is the slot in xItem that receives that extension's value;
    /// filled once in the public constructor.
    /// </summary>
    private string[]				ItemFieldNames;			
    /// <summary>
    /// Same positional mapping as ItemFieldNames, but for the order-level extension values that
    /// fill xVendor.
    /// </summary>
    private string[]				VendorFieldNames;			

    private DevExpress.XtraEditors.SimpleButton btnLoad;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraGrid.GridControl dgOrders;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn colRefNumber;
    private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
    private DevExpress.XtraGrid.Columns.GridColumn colClass;
    private DevExpress.XtraGrid.Columns.GridColumn colShipMethod;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private DevExpress.XtraEditors.SimpleButton btnPrintAll;
    /// <summary>
    /// Created by the designer and bound to the grid at first, then replaced by the result of each
    /// load.
    /// </summary>
    private DALROTIXQuickPurchaseOrder dsOrders;
    /// <summary>
    /// Holds "Quantity" or "Label" as its value; AddDetail compares the value with "Label" to
    /// decide whether the per-line label field replaces the ordered quantity.
    /// </summary>
    private DevExpress.XtraEditors.RadioGroup rbLabelCount;
    private DevExpress.XtraEditors.GroupControl groupLabelCount;
    /// <summary>
    /// Collects the label rows for one print run; printOrders swaps in a new instance before
    /// collecting.
    /// </summary>
    private DataLabelPO dsPickBar;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorMsg;
    private DevExpress.XtraGrid.Columns.GridColumn colVendor1;
    private DevExpress.XtraGrid.Columns.GridColumn colIsToBePrinted;
    private DevExpress.XtraGrid.Columns.GridColumn colMemo;
    private DevExpress.XtraGrid.Columns.GridColumn colTimeModified;
    private DevExpress.XtraGrid.Columns.GridColumn colIsFullyReceived;
    private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
    private DevExpress.XtraGrid.Columns.GridColumn colExpectedDate;
    private DevExpress.XtraGrid.Columns.GridColumn colShipToEntity;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderType;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private DevExpress.XtraEditors.ComboBoxEdit cbDateSelection;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private DevExpress.XtraEditors.DateEdit dtDateEnd;
    private DevExpress.XtraEditors.DateEdit dtDateBegin;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorAddress0;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorAddress1;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorAddress2;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorAddress3;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorAddress4;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorAddress5;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorCity;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorState;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorPostalCode;
    private DevExpress.XtraGrid.Columns.GridColumn colVendorCountry;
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
    private DevExpress.XtraGrid.Columns.GridColumn colTerms;
    private DevExpress.XtraGrid.Columns.GridColumn colFOB;
    private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption001;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption002;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption003;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption004;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption005;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption006;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption007;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption008;
    private DevExpress.XtraGrid.Columns.GridColumn colOrderOption009;
    /// <summary>
    /// Works with the grid's MultiSelect setting; starts disabled and is enabled together with
    /// Print All after a load.
    /// </summary>
    private DevExpress.XtraEditors.SimpleButton btnPrintSelected;

    #endregion

    #region Constructor

    /// <summary>
    /// Builds only the controls; the session, settings and field-name lists stay unset, yet the
    /// Load handler and AddDetail read companyParm.
    /// </summary>
    private AlvoLiaPurchase()
            {
                InitializeComponent();
            }

    /// <summary>
    /// The session and settings are stored before InitializeComponent, and the visibility and
    /// quantity setup comes after it, because groupLabelCount exists only once the controls are
    /// built.
    /// </summary>
    public AlvoLiaPurchase(AlvoLiaParmCommon inParm)
            {
                productSession = inParm.CurrentSession;
                companyParm = inParm;

                InitializeComponent();

                // When label quantity is off, the radio group is hidden. AddDetail checks the same
                // flag, so the hidden choice is never read.
                if ( companyParm.LabelQuantityEnabled.Enabled )
                    PurchaseOrderDetail.EnableLabelQuantity(companyParm.LabelQuantity.Value);
                else
                    groupLabelCount.Visible = false;

                // These name lists are read once per form. AddDetail uses each name's position to
                // place extension values into label columns.
                ItemFieldNames		= QuickField.ListItemNames(companyParm.CurrentSession);
                VendorFieldNames	= QuickField.ListVendorNames(companyParm.CurrentSession);

                // Create the parmlet object
                //
                ParmletGridAdv pg = new ParmletGridAdv("LabelPurchase", companyParm.ApplicationParm, dgOrders, this);
                // Passes the grid and the key "LabelPurchase" to the base form as its one parmlet
                // window.
                SetParmlet(new ParmletWindow[1]{pg});

                // Date Dropbox
                cbDateSelection.Properties.Items.AddRange(DALROTIXDate.DisplayNames);

            }
            #endregion

    #region Dispose

    /// <summary>
    /// Components in the container are released only on an explicit dispose, not from a finalizer;
    /// the base form then releases its own resources.
    /// </summary>
    protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer layout: the grid starts bound to dsOrders.PurchaseData, both print buttons and both
    /// date editors start disabled, and most columns beyond PO Number, Vendor and TransDate are
    /// created but not shown.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
        this.dgOrders = new DevExpress.XtraGrid.GridControl();
        this.dsOrders = new DALROTIXQuickPurchaseOrder();
        this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colRefNumber = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendor1 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colClass = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colShipMethod = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorMsg = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colIsToBePrinted = new DevExpress.XtraGrid.Columns.GridColumn();
        this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        this.colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colTimeModified = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colIsFullyReceived = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colExpectedDate = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colShipToEntity = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderType = new DevExpress.XtraGrid.Columns.GridColumn();
        this.btnPrintAll = new DevExpress.XtraEditors.SimpleButton();
        this.btnPrintSelected = new DevExpress.XtraEditors.SimpleButton();
        this.groupLabelCount = new DevExpress.XtraEditors.GroupControl();
        this.rbLabelCount = new DevExpress.XtraEditors.RadioGroup();
        this.dsPickBar = new DataLabelPO();
        this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
        this.cbDateSelection = new DevExpress.XtraEditors.ComboBoxEdit();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.dtDateEnd = new DevExpress.XtraEditors.DateEdit();
        this.dtDateBegin = new DevExpress.XtraEditors.DateEdit();
        this.colVendorAddress0 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorAddress5 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorCity = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorState = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colVendorCountry = new DevExpress.XtraGrid.Columns.GridColumn();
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
        this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colFOB = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colTotalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption006 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption007 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption008 = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colOrderOption009 = new DevExpress.XtraGrid.Columns.GridColumn();
        ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dsOrders)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.groupLabelCount)).BeginInit();
        this.groupLabelCount.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.rbLabelCount.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dsPickBar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
        this.groupControl2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cbDateSelection.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties.VistaTimeProperties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties)).BeginInit();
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
        // btnLoad
        // 
        this.btnLoad.Location = new System.Drawing.Point(424, 16);
        this.btnLoad.Name = "btnLoad";
        this.btnLoad.Size = new System.Drawing.Size(88, 23);
        this.btnLoad.TabIndex = 6;
        this.btnLoad.Text = "Load Orders";
        this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
        // 
        // dgOrders
        // 
        this.dgOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.dgOrders.DataSource = this.dsOrders.PurchaseData;
        this.dgOrders.EmbeddedNavigator.Name = "";
        this.dgOrders.Location = new System.Drawing.Point(16, 128);
        this.dgOrders.MainView = this.gridView1;
        this.dgOrders.Name = "dgOrders";
        this.dgOrders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
        this.dgOrders.Size = new System.Drawing.Size(512, 248);
        this.dgOrders.TabIndex = 7;
        this.dgOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
        // 
        // dsOrders
        // 
        this.dsOrders.DataSetName = "DALROTIXQuickPurchaseOrder";
        this.dsOrders.Locale = new System.Globalization.CultureInfo("en-US");
        this.dsOrders.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        // 
        // gridView1
        // 
        this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRefNumber,
            this.colVendor1,
            this.colTransDate,
            this.colClass,
            this.colShipMethod,
            this.colVendorMsg,
            this.colIsToBePrinted,
            this.colMemo,
            this.colTimeModified,
            this.colIsFullyReceived,
            this.colDueDate,
            this.colExpectedDate,
            this.colShipToEntity,
            this.colOrderType,
            this.colVendorAddress0,
            this.colVendorAddress1,
            this.colVendorAddress2,
            this.colVendorAddress3,
            this.colVendorAddress4,
            this.colVendorAddress5,
            this.colVendorCity,
            this.colVendorState,
            this.colVendorPostalCode,
            this.colVendorCountry,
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
            this.colTerms,
            this.colFOB,
            this.colTotalAmount,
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
        this.colRefNumber.Caption = "PO Number";
        this.colRefNumber.FieldName = "RefNumber";
        this.colRefNumber.Name = "colRefNumber";
        this.colRefNumber.OptionsColumn.ReadOnly = true;
        this.colRefNumber.Visible = true;
        this.colRefNumber.VisibleIndex = 0;
        this.colRefNumber.Width = 154;
        // 
        // colVendor1
        // 
        this.colVendor1.Caption = "Vendor";
        this.colVendor1.FieldName = "Vendor";
        this.colVendor1.Name = "colVendor1";
        this.colVendor1.OptionsColumn.ReadOnly = true;
        this.colVendor1.Visible = true;
        this.colVendor1.VisibleIndex = 1;
        this.colVendor1.Width = 176;
        // 
        // colTransDate
        // 
        this.colTransDate.Caption = "TransDate";
        this.colTransDate.FieldName = "TransDate";
        this.colTransDate.Name = "colTransDate";
        this.colTransDate.OptionsColumn.ReadOnly = true;
        this.colTransDate.Visible = true;
        this.colTransDate.VisibleIndex = 2;
        this.colTransDate.Width = 587;
        // 
        // colClass
        // 
        this.colClass.Caption = "Class";
        this.colClass.FieldName = "Class";
        this.colClass.Name = "colClass";
        this.colClass.OptionsColumn.ReadOnly = true;
        this.colClass.Width = 20;
        // 
        // colShipMethod
        // 
        this.colShipMethod.Caption = "ShipMethod";
        this.colShipMethod.FieldName = "ShipMethod";
        this.colShipMethod.Name = "colShipMethod";
        this.colShipMethod.OptionsColumn.ReadOnly = true;
        this.colShipMethod.Width = 20;
        // 
        // colVendorMsg
        // 
        this.colVendorMsg.Caption = "Message";
        this.colVendorMsg.FieldName = "VendorMsg";
        this.colVendorMsg.Name = "colVendorMsg";
        this.colVendorMsg.OptionsColumn.ReadOnly = true;
        // 
        // colIsToBePrinted
        // 
        this.colIsToBePrinted.Caption = "ToBePrinted";
        this.colIsToBePrinted.ColumnEdit = this.repositoryItemCheckEdit1;
        this.colIsToBePrinted.FieldName = "IsToBePrinted";
        this.colIsToBePrinted.Name = "colIsToBePrinted";
        this.colIsToBePrinted.OptionsColumn.ReadOnly = true;
        // 
        // repositoryItemCheckEdit1
        // 
        this.repositoryItemCheckEdit1.AutoHeight = false;
        this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
        // 
        // colMemo
        // 
        this.colMemo.Caption = "Memo";
        this.colMemo.FieldName = "Memo";
        this.colMemo.Name = "colMemo";
        this.colMemo.OptionsColumn.ReadOnly = true;
        // 
        // colTimeModified
        // 
        this.colTimeModified.Caption = "Modified";
        this.colTimeModified.DisplayFormat.FormatString = "d";
        this.colTimeModified.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        this.colTimeModified.FieldName = "TimeModified";
        this.colTimeModified.Name = "colTimeModified";
        // 
        // colIsFullyReceived
        // 
        this.colIsFullyReceived.Caption = "IsFullyReceived";
        this.colIsFullyReceived.FieldName = "IsFullyReceived";
        this.colIsFullyReceived.Name = "colIsFullyReceived";
        // 
        // colDueDate
        // 
        this.colDueDate.Caption = "DueDate";
        this.colDueDate.DisplayFormat.FormatString = "d";
        this.colDueDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        this.colDueDate.FieldName = "DueDate";
        this.colDueDate.Name = "colDueDate";
        // 
        // colExpectedDate
        // 
        this.colExpectedDate.Caption = "ExpectedDate";
        this.colExpectedDate.DisplayFormat.FormatString = "d";
        this.colExpectedDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        this.colExpectedDate.FieldName = "ExpectedDate";
        this.colExpectedDate.Name = "colExpectedDate";
        // 
        // colShipToEntity
        // 
        this.colShipToEntity.Caption = "ShipToEntity";
        this.colShipToEntity.FieldName = "ShipToEntity";
        this.colShipToEntity.Name = "colShipToEntity";
        // 
        // colOrderType
        // 
        this.colOrderType.Caption = "OrderType";
        this.colOrderType.FieldName = "OrderType";
        this.colOrderType.Name = "colOrderType";
        // 
        // btnPrintAll
        // 
        this.btnPrintAll.Enabled = false;
        this.btnPrintAll.Location = new System.Drawing.Point(424, 48);
        this.btnPrintAll.Name = "btnPrintAll";
        this.btnPrintAll.Size = new System.Drawing.Size(88, 23);
        this.btnPrintAll.TabIndex = 9;
        this.btnPrintAll.Text = "Print All";
        this.btnPrintAll.Click += new System.EventHandler(this.btnPrintAll_Click);
        // 
        // btnPrintSelected
        // 
        this.btnPrintSelected.Enabled = false;
        this.btnPrintSelected.Location = new System.Drawing.Point(424, 80);
        this.btnPrintSelected.Name = "btnPrintSelected";
        this.btnPrintSelected.Size = new System.Drawing.Size(88, 23);
        this.btnPrintSelected.TabIndex = 10;
        this.btnPrintSelected.Text = "Print Selected";
        this.btnPrintSelected.Click += new System.EventHandler(this.btnPrintSelected_Click);
        // 
        // groupLabelCount
        // 
        this.groupLabelCount.Controls.Add(this.rbLabelCount);
        this.groupLabelCount.Location = new System.Drawing.Point(16, 16);
        this.groupLabelCount.Name = "groupLabelCount";
        this.groupLabelCount.Size = new System.Drawing.Size(136, 80);
        this.groupLabelCount.TabIndex = 12;
        this.groupLabelCount.Text = "Label Count";
        // 
        // rbLabelCount
        // 
        this.rbLabelCount.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rbLabelCount.EditValue = "Label";
        this.rbLabelCount.Location = new System.Drawing.Point(2, 22);
        this.rbLabelCount.Name = "rbLabelCount";
        this.rbLabelCount.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Quantity", "Order Quantity"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Label", "Label Qty")});
        this.rbLabelCount.Size = new System.Drawing.Size(132, 56);
        this.rbLabelCount.TabIndex = 0;
        // 
        // dsPickBar
        // 
        this.dsPickBar.DataSetName = "DataLabelPO";
        this.dsPickBar.Locale = new System.Globalization.CultureInfo("en-US");
        this.dsPickBar.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        // 
        // groupControl2
        // 
        this.groupControl2.Controls.Add(this.cbDateSelection);
        this.groupControl2.Controls.Add(this.label2);
        this.groupControl2.Controls.Add(this.label1);
        this.groupControl2.Controls.Add(this.dtDateEnd);
        this.groupControl2.Controls.Add(this.dtDateBegin);
        this.groupControl2.Location = new System.Drawing.Point(152, 16);
        this.groupControl2.Name = "groupControl2";
        this.groupControl2.Size = new System.Drawing.Size(224, 104);
        this.groupControl2.TabIndex = 13;
        this.groupControl2.Text = "Date Selection";
        // 
        // cbDateSelection
        // 
        this.cbDateSelection.Location = new System.Drawing.Point(8, 24);
        this.cbDateSelection.Name = "cbDateSelection";
        this.cbDateSelection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cbDateSelection.Size = new System.Drawing.Size(200, 22);
        this.cbDateSelection.TabIndex = 5;
        this.cbDateSelection.SelectedIndexChanged += new System.EventHandler(this.cbDateSelection_SelectedIndexChanged);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(16, 72);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(32, 23);
        this.label2.TabIndex = 4;
        this.label2.Text = "End";
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 48);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(40, 23);
        this.label1.TabIndex = 3;
        this.label1.Text = "Begin";
        // 
        // dtDateEnd
        // 
        this.dtDateEnd.EditValue = null;
        this.dtDateEnd.Enabled = false;
        this.dtDateEnd.Location = new System.Drawing.Point(48, 72);
        this.dtDateEnd.Name = "dtDateEnd";
        this.dtDateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dtDateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dtDateEnd.Size = new System.Drawing.Size(100, 22);
        this.dtDateEnd.TabIndex = 2;
        this.dtDateEnd.EditValueChanged += new System.EventHandler(this.DateEnd_EditValueChanged);
        // 
        // dtDateBegin
        // 
        this.dtDateBegin.EditValue = null;
        this.dtDateBegin.Enabled = false;
        this.dtDateBegin.Location = new System.Drawing.Point(48, 48);
        this.dtDateBegin.Name = "dtDateBegin";
        this.dtDateBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.dtDateBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        this.dtDateBegin.Size = new System.Drawing.Size(100, 22);
        this.dtDateBegin.TabIndex = 1;
        this.dtDateBegin.EditValueChanged += new System.EventHandler(this.DateBegin_EditValueChanged);
        // 
        // colVendorAddress0
        // 
        this.colVendorAddress0.Caption = "VendorAddress0";
        this.colVendorAddress0.FieldName = "VendorAddress0";
        this.colVendorAddress0.Name = "colVendorAddress0";
        // 
        // colVendorAddress1
        // 
        this.colVendorAddress1.Caption = "VendorAddress1";
        this.colVendorAddress1.FieldName = "VendorAddress1";
        this.colVendorAddress1.Name = "colVendorAddress1";
        // 
        // colVendorAddress2
        // 
        this.colVendorAddress2.Caption = "VendorAddress2";
        this.colVendorAddress2.FieldName = "VendorAddress2";
        this.colVendorAddress2.Name = "colVendorAddress2";
        // 
        // colVendorAddress3
        // 
        this.colVendorAddress3.Caption = "VendorAddress3";
        this.colVendorAddress3.FieldName = "VendorAddress3";
        this.colVendorAddress3.Name = "colVendorAddress3";
        // 
        // colVendorAddress4
        // 
        this.colVendorAddress4.Caption = "VendorAddress4";
        this.colVendorAddress4.FieldName = "VendorAddress4";
        this.colVendorAddress4.Name = "colVendorAddress4";
        // 
        // colVendorAddress5
        // 
        this.colVendorAddress5.Caption = "VendorAddress5";
        this.colVendorAddress5.FieldName = "VendorAddress5";
        this.colVendorAddress5.Name = "colVendorAddress5";
        // 
        // colVendorCity
        // 
        this.colVendorCity.Caption = "VendorCity";
        this.colVendorCity.FieldName = "VendorCity";
        this.colVendorCity.Name = "colVendorCity";
        // 
        // colVendorState
        // 
        this.colVendorState.Caption = "VendorState";
        this.colVendorState.FieldName = "VendorState";
        this.colVendorState.Name = "colVendorState";
        // 
        // colVendorPostalCode
        // 
        this.colVendorPostalCode.Caption = "VendorPostalCode";
        this.colVendorPostalCode.FieldName = "VendorPostalCode";
        this.colVendorPostalCode.Name = "colVendorPostalCode";
        // 
        // colVendorCountry
        // 
        this.colVendorCountry.Caption = "VendorCountry";
        this.colVendorCountry.FieldName = "VendorCountry";
        this.colVendorCountry.Name = "colVendorCountry";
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
        // colTerms
        // 
        this.colTerms.Caption = "Terms";
        this.colTerms.FieldName = "Terms";
        this.colTerms.Name = "colTerms";
        // 
        // colFOB
        // 
        this.colFOB.Caption = "FOB";
        this.colFOB.FieldName = "FOB";
        this.colFOB.Name = "colFOB";
        // 
        // colTotalAmount
        // 
        this.colTotalAmount.Caption = "TotalAmount";
        this.colTotalAmount.FieldName = "TotalAmount";
        this.colTotalAmount.Name = "colTotalAmount";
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
        // AlvoLiaPurchase
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(6, 16);
        this.ClientSize = new System.Drawing.Size(536, 408);
        this.Controls.Add(this.groupControl2);
        this.Controls.Add(this.dgOrders);
        this.Controls.Add(this.groupLabelCount);
        this.Controls.Add(this.btnPrintSelected);
        this.Controls.Add(this.btnPrintAll);
        this.Controls.Add(this.btnLoad);
        this.Name = "AlvoLiaPurchase";
        this.helpBaseForm.SetShowHelp(this, true);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Purchase Order Labels";
        this.Load += new System.EventHandler(this.AlvoLiaPurchase_Load);
        this.Controls.SetChildIndex(this.btnLoad, 0);
        this.Controls.SetChildIndex(this.btnPrintAll, 0);
        this.Controls.SetChildIndex(this.btnPrintSelected, 0);
        this.Controls.SetChildIndex(this.groupLabelCount, 0);
        this.Controls.SetChildIndex(this.dgOrders, 0);
        this.Controls.SetChildIndex(this.groupControl2, 0);
        ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dsOrders)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.groupLabelCount)).EndInit();
        this.groupLabelCount.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.rbLabelCount.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dsPickBar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
        this.groupControl2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.cbDateSelection.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateEnd.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties.VistaTimeProperties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dtDateBegin.Properties)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    #region Events

    #region AlvoLiaPurchase_Load
    //----------------------------------------------------------------------------------------
    private void AlvoLiaPurchase_Load(object sender, System.EventArgs e)
    //----------------------------------------------------------------------------------------
    {
        // The combo starts on the date option stored in the settings, so a load without any change
        // uses that option.
        cbDateSelection.EditValue = companyParm.InvoiceDate.Value;
        // Both dates start at today, a one-day range, so end >= begin holds from the start.
        dtDateBegin.DateTime = dtDateEnd.DateTime = DateTime.Today;
        dtDateEnd.Properties.MinValue = dtDateBegin.DateTime;

    }
    #endregion

    #region Date fields
    //----------------------------------
    private void DateBegin_EditValueChanged(object sender, System.EventArgs e)
    //----------------------------------
    {
        // When begin moves past end, end follows it, keeping begin <= end.
        if (dtDateBegin.DateTime > dtDateEnd.DateTime)
            dtDateEnd.DateTime = dtDateBegin.DateTime;
        // MinValue stops the end picker from offering dates before begin.
        dtDateEnd.Properties.MinValue = dtDateBegin.DateTime;
    }

    //--------------------------------
    private void DateEnd_EditValueChanged(object sender, System.EventArgs e)
    //--------------------------------
    {
        // An end earlier than begin is snapped back to begin.
        if (dtDateEnd.DateTime < dtDateBegin.DateTime)
            dtDateEnd.DateTime = dtDateBegin.DateTime;
    }
    #endregion

    #region Date Logic
    //-------------------------------------------------
    private void cbDateSelection_SelectedIndexChanged(object sender, System.EventArgs e)
    //-------------------------------------------------
    {
        // EditValue must be non-null here, since ToString is called on it; Search turns the text
        // picked from DisplayNames back into its enDateOption.
        enDateOption dType = DALROTIXDate.Search(cbDateSelection.EditValue.ToString());

        // The date editors are editable only for the custom option. Other options take their range
        // from the option itself.
        if (dType == enDateOption.Custom)
        {
            dtDateBegin.Enabled = dtDateEnd.Enabled = true;
        }
        else
        {
            dtDateBegin.Enabled = dtDateEnd.Enabled = false;
        }
    }

    #endregion

    #region btnLoad_Click
    //------------------------------------------------
    private void btnLoad_Click(object sender, System.EventArgs e)
    //------------------------------------------------
    {
        Quick.PurchaseOrder workingOrder;

        // The waiting window is shown before any data work starts; the finally block below closes
        // it.
        Waiting wait = new Waiting("Loading records...", helpBaseForm.HelpNamespace);
        wait.Show();

        try 
        {
            Quick.Filter workingFilter = new Quick.Filter(enFilterType.First);
            workingOrder = new PurchaseOrder(productSession);
            // The combo text is looked up again here rather than cached, so the option in force at
            // the moment of the click decides the filter.
            enDateOption dType = DALROTIXDate.Search(cbDateSelection.EditValue.ToString());
            // A custom range uses the two date editors. Any other option passes the named range
            // through unchanged.
            if (dType == enDateOption.Custom)
                workingFilter = new Filter(dtDateBegin.DateTime, dtDateEnd.DateTime);
            else
                workingFilter = new Filter(enFilterType.Date, dType);

            // Each load replaces the order set and rebinds the grid to a new DataView over it.
            dsOrders = PurchaseOrder.DataList(workingFilter);
            dvOrderView = new DataView(dsOrders.PurchaseData);

            // The grid columns match table columns by FieldName, so the new view shows the same
            // layout over the new rows.
            dgOrders.DataSource = dvOrderView;
            doFilter();
            // The print buttons are enabled only after a successful load. Before that the grid has
            // no loaded orders.
            btnPrintAll.Enabled = true;
            // Both buttons are set last in the try block, so a first load that throws leaves them
            // disabled.
            btnPrintSelected.Enabled = true;
        }
        catch(Exception ex)
        {
            // A failed load shows the exception in the error dialog and leaves the waiting window
            // to the finally block.
            using (DALROTIXError workingError = new DALROTIXError(ex, helpBaseForm.HelpNamespace))
                workingError.ShowDialog();
        }
        finally
        {
            // The waiting window closes whether the load succeeds or fails.
            wait.Close();
        }

    }
        #endregion

    #region doFilter
    //-----------------------
    private void doFilter() 
    //-----------------------
    {
    }
        #endregion

    #region print
    private void btnPrintAll_Click(object sender, System.EventArgs e)
    {
        // Prints labels for every row the grid currently shows.
        printOrders(true);
    }

    private void btnPrintSelected_Click(object sender, System.EventArgs e)
    {
        // Prints labels only for the rows the user has selected in the multi-select grid.
        printOrders(false);
    }
    #endregion

    #endregion

    #region printOrders
    //-------------------------------
    private void printOrders(bool all)
    //-------------------------------
    {
        // A new label set on every print keeps labels from earlier prints from accumulating.
        dsPickBar = new DataLabelPO();
        try
        {
            // The loop index is passed as a row handle; RowCount counts the rows the view shows,
            // so rows hidden by a grid filter are not printed.
            GridView myView = (GridView)dgOrders.MainView;
            if (all)
            {
                // The progress bar is sized to the rows being processed. ProcessRows steps it once
                // per order.
                base.ProgBarStart(myView.RowCount);
                for(int i=0; i<myView.RowCount ;i++)
                    ProcessRows(myView.GetDataRow(i));
            }
            else
            {
                // With no rows selected the progress bar starts at zero, nothing is processed, and
                // the no-labels notice follows.
                base.ProgBarStart(myView.SelectedRowsCount);
                // GetSelectedRows returns the row handles of the multi-select grid, passed
                // straight to GetDataRow.
                foreach (int i in myView.GetSelectedRows())
                    ProcessRows(myView.GetDataRow(i));
            }

        }
        catch(Exception ex)
        {
            using (DALROTIXError workingError = new DALROTIXError("Label Error", ex, helpBaseForm.HelpNamespace))
                workingError.ShowDialog();
            // An error while collecting rows shows no report. The finally block still closes the
            // progress bar.
            return;
        }
        finally
        {
            // Runs on success, on error and on the early return, so the progress bar never stays
            // open.
            base.ProgBarEnd();
        }

        // Reports are built only when at least one label row exists. Otherwise the user gets a
        // notice instead.
        if (dsPickBar.LabelData.Count > 0)
        {
            // Each layout is paired with its report name constant under the purchase-order prefix
            // and the same settings object.
            rptLaserPO5160 rpt5160 = new rptLaserPO5160();
            DALROTIXReportExpress myLaser5160 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixPO , AlvoLiaParmCommon.RepNamePOLaser5160, companyParm, rpt5160 );

            rptLabelLaserPO rpt5162 = new rptLabelLaserPO();
            DALROTIXReportExpress myLaser5162 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixPO , AlvoLiaParmCommon.RepNamePOLaser5162, companyParm, rpt5162);

            rptLaserPO5167 rpt5167 = new rptLaserPO5167();
            DALROTIXReportExpress myLaser5167 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixPO , AlvoLiaParmCommon.RepNamePOLaser5167, companyParm, rpt5167);

            rptLabelZebra4X2PO rpt4X2 = new rptLabelZebra4X2PO();
            DALROTIXReportExpress myZebra4X2 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixPO , AlvoLiaParmCommon.RepNamePOZebra4X2, companyParm, rpt4X2);

            LabelZebraPO2X1 rpt2X1 = new LabelZebraPO2X1();
            // This layout and its wrapper are built but not passed to the edit dialog below.
            DALROTIXReportExpress myZebra2X1 = new DALROTIXReportExpress(AlvoLiaParmCommon.PrefixPO , AlvoLiaParmCommon.RepNamePOZebra2X1, companyParm, rpt2X1);

            // Only the four report layouts passed here are offered in the print dialog.
            DALROTIXReportExpressEdit rEdit = new DALROTIXReportExpressEdit(AlvoLiaParmCommon.PrefixPO, enReportPrint.Label, dsPickBar, companyParm, 
                myLaser5160, myLaser5162, myLaser5167, myZebra4X2);

            try
            {
                // Margin warnings are suppressed before the dialog opens, so label layouts with
                // small margins open without a prompt.
                rEdit.SuppressMarginWarning = true;
                rEdit.ShowDialog();
            }
            finally
            {
                // The dialog is disposed even when ShowDialog throws.
                rEdit.Dispose();
            }

        }
        else
        {
            // Reached when every processed line had a count below one, was declined at the
            // confirmation prompt, or its order could not be found.
            XtraMessageBox.Show("No labels to print", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }
    }
    #endregion

    #region ProcessRow
    //-----------------------------------
    private void ProcessRows(DataRow workingRow)
    //-----------------------------------
    {
        // The step comes first, so the progress bar advances once per row even when the lookup or
        // a line fails.
        base.ProgBarStep();
        // RefNumber is read as a string, so a null value in that column throws here, before the
        // try block.
        string RefNo = (string) workingRow["RefNumber"];

        PurchaseOrder workingOrder;
        try
        {
            // A fresh PurchaseOrder per row keeps each lookup independent of the one before it.
            workingOrder = new Quick.PurchaseOrder(productSession);
            // Each grid row is looked up again by RefNumber to get its lines. If the order is not
            // found, it adds no labels and shows no message.
            if (workingOrder.Find(new Filter(enFilterType.RefNumber, RefNo), 
                new Filter(enFilterType.ShowDetail), new Filter(new DALROTIXGuidCustom()) ) )
            {
                // lineNo and casecount both start at 1 and advance together, one per detail line.
                int i = 1, cCount = 0;
                // Lines come in the order Lines() returns them, and that order sets the Line
                // number printed on each label.
                foreach(PurchaseOrderDetail workingDetail in workingOrder.Lines() )
                    AddDetail(workingOrder, workingDetail, i++,++cCount);
            }
        }
        catch(Exception ex)
        {
            // An error shows a dialog for this order only. printOrders then goes on with the next
            // row.
            using (DALROTIXError workingError = new DALROTIXError("Label Error", ex, helpBaseForm.HelpNamespace))
                workingError.ShowDialog();
        }
    }
    #endregion

    #region AddDetail
    //------------------------------------------
    private void AddDetail(PurchaseOrder workingOrder, 
                           PurchaseOrderDetail workingDetail, 
                           int lineNo,
                           int casecount)
    //------------------------------------------
    {
        // Stays false unless POLoadItem is enabled and the item lookup succeeds; the Price and
        // ItemDescription assignment below depends on it.
        bool found = false;
        // Created for every line, though it is used only when POLoadItem is enabled.
        Item workingItem = new Item(productSession);

        try
        {
            // The item record is looked up only when POLoadItem is enabled. Otherwise found stays
            // false and Price and ItemDescription are left unset.
            if (companyParm.POLoadItem.Enabled)
                found = workingItem.Find(workingDetail.ItemRefName);


            // Slots with no matching extension stay null, and those null values are copied into
            // the label row unchanged.
            string[] xItem = new string[CCRQParmCommon.NumberOfItemFields];
            try
            {
                // Item extension values go into xItem at the position of their name in
                // ItemFieldNames.
                DataExt[] xTemp = workingDetail.ExtensionList();
                // A name missing from ItemFieldNames gives index -1, the array write throws, and
                // the empty catch ends the loop, so any later extensions on that line stay null.
                if (xTemp != null)
                    for (int i = 0; i < xTemp.Length; i++)
                        xItem[Array.IndexOf(ItemFieldNames, xTemp[i].FullName)] = xTemp[i].ExtFieldValue;
            }
            catch
            {
            }

            // Filled from the order's extensions, so every line of one order gets the same vendor
            // values.
            string[] xVendor = new string[CCRQParmCommon.NumberOfVendorFields];
            try
            {
                DataExt[] xTemp1 = workingOrder.ExtensionList();
                if (xTemp1 != null)
                    for (int i = 0; i < xTemp1.Length; i++)
                        xVendor[Array.IndexOf(VendorFieldNames, xTemp1[i].FullName)] = xTemp1[i].ExtFieldValue;
            }
            catch
            {
            }

            // Pick bars
            int qtyCount = (int) workingDetail.Quantity;

            // The label-quantity override applies only when the feature is on and the user chose
            // "Label Qty". A numeric field value replaces the quantity. A non-numeric value zeroes
            // the count when QLimit is on, unless it is "Q", which keeps the ordered quantity.
            if (companyParm.LabelQuantityEnabled.Enabled)
            {
                // Parse labelcount field for numeric
                // If numeric replace qtyCount with LabelCount Value

                if ((rbLabelCount.EditValue as string) == "Label")
                {
                    // Worked cases with the feature on and "Label Qty" chosen: "12" gives 12
                    // labels; "abc" gives 0 with QLimit on, and keeps an ordered quantity of 5
                    // with QLimit off; "q" with QLimit on also keeps 5, since the comparison
                    // upper-cases the value first.
                    string labelCount = workingDetail.getField(companyParm.LabelQuantity.mapClassification());

                    if (DALROTIXConvert.IsNumeric(labelCount))
                        qtyCount = DALROTIXConvert.Int(labelCount);
                    else
                        if ((companyParm.QLimit.Enabled && (labelCount.ToUpper() != "Q")))  // q limit doesn't use numeric 
                        qtyCount = 0;
                }
            }

            // Zero or negative counts add no label rows for this line.
            if (qtyCount < 1 ) return;
            // Above 100 labels the user must confirm. The default button is No, so pressing Enter
            // skips this line.
            if (qtyCount > 100)
            {
                // The message names the count and the item so the user can judge a large label run
                // before it is added.
                if ( XtraMessageBox.Show("Do you want to print " + qtyCount.ToString() + " Labels for item " +  workingDetail.ItemRefName  +"?", 
                                                "Just Checking...", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2  )
                    == DialogResult.No ) return;
            }

            // Code39Extended decides which ItemID values Valid accepts below.
            DALROTIXBarCode useBarCode = new DALROTIXBarCode(enBarCodeType.Code39Extended);
            // The row takes the table's schema but is not part of the table until AddLabelDataRow
            // below.
            DataLabelPO.LabelDataRow workingRow = dsPickBar.LabelData.NewLabelDataRow();
            // The label's RefNumber comes from the order's FullName as returned by Find, not from
            // the grid cell.
            workingRow.RefNumber            = workingOrder.FullName;
            workingRow.OrderDate            = workingOrder.TxnDate;
            workingRow.ExpectedDate         = workingOrder.ExpectedDate;
            workingRow.Vendor               = workingOrder.VendorName;

            // This reads slots 0 to 6, so NumberOfVendorFields must be at least 7.
            workingRow.OrderCustomField00   = xVendor[0];
            workingRow.OrderCustomField01   = xVendor[1];
            workingRow.OrderCustomField02   = xVendor[2];
            workingRow.OrderCustomField03   = xVendor[3];
            workingRow.OrderCustomField04   = xVendor[4];
            workingRow.OrderCustomField05   = xVendor[5];
            workingRow.OrderCustomField06   = xVendor[6];

            // Counts the lines of one order from 1, restarting for each order.
            workingRow.Line                 = lineNo;
            workingRow.ItemID               = workingDetail.ItemRefName;
            workingRow.Description          = workingDetail.Description;
            // The ordered quantity is stored even when a label count replaced it, so a line with
            // quantity 5 and label count 2 prints two labels that each show 5.
            workingRow.Quantity             = workingDetail.Quantity;

            // This reads slots 0 to 4, so NumberOfItemFields must be at least 5.
            workingRow.DetailCustomField00   = xItem[0];
            workingRow.DetailCustomField01   = xItem[1];
            workingRow.DetailCustomField02   = xItem[2];
            workingRow.DetailCustomField03   = xItem[3];
            workingRow.DetailCustomField04   = xItem[4];
            
            // Cost always comes from the line's rate; Price and ItemDescription come from the item
            // record only when it was found.
            workingRow.Cost                 = workingDetail.Rate;

            if (found)   // Found Item
            {
                workingRow.Price            = workingItem.SalesPrice;
                workingRow.ItemDescription  = workingItem.Description;
            }

            try
            {
                // The barcode encodes the item reference, so every label of one line carries the
                // same code.
                string useCode = workingRow.ItemID;
                // The barcode image is set only for a non-null ItemID that Code39Extended accepts.
                // Any other line still prints, without a barcode.
                if (useCode != null && useBarCode.Valid(useCode))
                {
                    useBarCode.Code	= useCode;
                    // Display text is turned off before Image is read, so the image is generated
                    // with that setting.
                    useBarCode.DisplayCode	  = false;
                    workingRow.BarCodeLabelID = useBarCode.Image;
                }
            }

            catch(Exception ex)
            {
                // A barcode failure shows an error but does not stop the label row from being
                // added.
                using (DALROTIXError workingError = new DALROTIXError("Bar Code Error", ex, helpBaseForm.HelpNamespace))
                    workingError.ShowDialog();
            }
                
            dsPickBar.LabelData.AddLabelDataRow(workingRow);
            // The row added above is the first label; each ImportRow copies it once more, so
            // qtyCount 3 gives one add plus two imports, or three identical labels. The copy takes
            // the row's values as they are now, so every field, barcode included, must be set
            // before this point.
            for (int i = 1; i < qtyCount; i++)
            {
                // ImportRow adds a copy of the row to the same table; the original row stays in
                // place.
                dsPickBar.LabelData.ImportRow(workingRow);
            }

        }

        catch(Exception ex)
        {
            // Any error before AddLabelDataRow means this line adds no labels; printOrders still
            // moves on to the next line and order.
            using (DALROTIXError workingError = new DALROTIXError("Cannot add detail line", ex, helpBaseForm.HelpNamespace))
                workingError.ShowDialog();
        }


    }
    #endregion

}

}
