/*
 * A window for loading orders of one type within a date range into a grid, then handing every grid
 * row, or only the selected ones, to MELMELIAProcess. The constructor stores the company
 * parameters and item data and attaches a grid-layout parmlet. The Load handler fills the
 * date-range choices and takes the default range and order type from companyParm. btnLoad_Click
 * builds a Filter, calls Order.DataList for the chosen type, replaces dsOrders and rebinds the
 * grid. The two process buttons start disabled and are turned on only by a successful load; a
 * changed order type or a failed load turns them off again, so processing always works on the most
 * recent load. processInvoice passes grid rows to the processor and then opens MELMELIAMultIssue2
 * with the processor's ListOfRequired.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DALROTIX;
using DALROTIX.Quick;
namespace DALROTIX
{
/// <summary>
/// StatusWait, StatusMessage, StatusClose, the ProgBar helpers, SetParmlet, sbarStatus and
/// XMLTreeListDisplay are not declared in this class, so they come from BaseIIForm.
/// </summary>
public class MELMELIAOrder : DALROTIX.BaseIIForm
{
	private DevExpress.XtraEditors.GroupControl groupControl1;
	/// <summary>
	/// The two date editors share dateBegin_EditValueChanged and are read by btnLoad_Click only
	/// when comboDate holds "Custom".
	/// </summary>
	private DevExpress.XtraEditors.DateEdit dateEnd;
	private DevExpress.XtraEditors.DateEdit dateBegin;
	private DevExpress.XtraEditors.ComboBoxEdit comboDate;
	private DevExpress.XtraEditors.ComboBoxEdit comboOrderType;
	private DevExpress.XtraEditors.LabelControl labelControl1;
	private DevExpress.XtraEditors.SimpleButton btnExit;
	private DevExpress.XtraEditors.SimpleButton btnProcessSelected;
	private DevExpress.XtraEditors.SimpleButton btnLoad;
	private DevExpress.XtraEditors.SimpleButton btnProcessAll;
	/// <summary>
	/// Bound to dsOrders through the DataMember "InvoiceData", and that member is used whichever
	/// order type is loaded.
	/// </summary>
	private DevExpress.XtraGrid.GridControl dgOrders;
	/// <summary>
	/// The view is read-only and allows multi-select; btnProcessSelected relies on multi-select to
	/// pass more than one row.
	/// </summary>
	private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
	/// <summary>
	/// Only the order number, date and customer columns are visible at first; the rest are hidden
	/// until the user shows them through the grid parmlet.
	/// </summary>
	private DevExpress.XtraGrid.Columns.GridColumn colRefNumber;
	private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
	private DevExpress.XtraGrid.Columns.GridColumn colTxnNumber;
	private DevExpress.XtraGrid.Columns.GridColumn colIsPending;
	private DevExpress.XtraGrid.Columns.GridColumn colIsToBePrinted;
	private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
	private DevExpress.XtraGrid.Columns.GridColumn colShipDate;
	private DevExpress.XtraGrid.Columns.GridColumn colCustomer;
	private DevExpress.XtraGrid.Columns.GridColumn colClass;
	private DevExpress.XtraGrid.Columns.GridColumn colARAccount;
	private DevExpress.XtraGrid.Columns.GridColumn colTemplate;
	private DevExpress.XtraGrid.Columns.GridColumn colTerms;
	private DevExpress.XtraGrid.Columns.GridColumn colSalesRep;
	private DevExpress.XtraGrid.Columns.GridColumn colShipMethod;
	private DevExpress.XtraGrid.Columns.GridColumn colBillAddress1;
	private DevExpress.XtraGrid.Columns.GridColumn colBillAddress2;
	private DevExpress.XtraGrid.Columns.GridColumn colBillAddress3;
	private DevExpress.XtraGrid.Columns.GridColumn colBillAddress4;
	private DevExpress.XtraGrid.Columns.GridColumn colBillCity;
	private DevExpress.XtraGrid.Columns.GridColumn colBillState;
	private DevExpress.XtraGrid.Columns.GridColumn colBillPostalCode;
	private DevExpress.XtraGrid.Columns.GridColumn colBillCountry;
	private DevExpress.XtraGrid.Columns.GridColumn colShipAddress1;
	private DevExpress.XtraGrid.Columns.GridColumn colShipAddress2;
	private DevExpress.XtraGrid.Columns.GridColumn colShipAddress3;
	private DevExpress.XtraGrid.Columns.GridColumn colShipAddress4;
	private DevExpress.XtraGrid.Columns.GridColumn colShipCity;
	private DevExpress.XtraGrid.Columns.GridColumn colShipState;
	private DevExpress.XtraGrid.Columns.GridColumn colShipPostalCode;
	private DevExpress.XtraGrid.Columns.GridColumn colShipCountry;
	private DevExpress.XtraGrid.Columns.GridColumn colPONumber;
	private DevExpress.XtraGrid.Columns.GridColumn colFOB;
	private DevExpress.XtraGrid.Columns.GridColumn colMemo;
	/// <summary>
	/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	// This is the dataset that will hold the orders from QuickBooks
	private DALROTIXQuickInvoice dsOrders;
	private DevExpress.XtraGrid.Columns.GridColumn colBillAddress0;
	private DevExpress.XtraGrid.Columns.GridColumn colBillAddress5;
	private DevExpress.XtraGrid.Columns.GridColumn colShipAddress0;
	private DevExpress.XtraGrid.Columns.GridColumn colShipAddress5;
	private DevExpress.XtraGrid.Columns.GridColumn colProject;
	private DevExpress.XtraGrid.Columns.GridColumn colCustomerFullName;
	private DevExpress.XtraGrid.Columns.GridColumn colSubtotal;
	private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxTotal;
	private DevExpress.XtraGrid.Columns.GridColumn colAppliedAmount;
	private DevExpress.XtraGrid.Columns.GridColumn colAmountTotal;
	private DevExpress.XtraGrid.Columns.GridColumn colAmountOpen;
	private DevExpress.XtraGrid.Columns.GridColumn colSalesTaxPercentage;
	private DevExpress.XtraGrid.Columns.GridColumn colCustomerMsg;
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
	private DevExpress.XtraGrid.Columns.GridColumn colIsFullyInvoiced;
	private DevExpress.XtraGrid.Columns.GridColumn colIsManuallyClosed;
	private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
	private DevExpress.XtraGrid.Columns.GridColumn colIsFinanceCharge;
	private DevExpress.XtraGrid.Columns.GridColumn colIsPaid;
	private DevExpress.XtraGrid.Columns.GridColumn colIsToBeEmailed;
	/// <summary>
	/// Supplies ApplicationParm, the default date range and the default order type, and is passed
	/// to every load and to the processor.
	/// </summary>
	private DALROTIX.Quick.MELMELIAParmCommon companyParm;
	/// <summary>
	/// Not read on this form; it is only passed on to MELMELIAMultIssue2 after processing.
	/// </summary>
	private DALROTIXDatasetItem ItemData;
	public MELMELIAOrder(DALROTIX.Quick.MELMELIAParmCommon inParm, DALROTIXDatasetItem inItemData, string inhelp)
		: base(inhelp)
	{
		// Must run before the parmlet is built, because ParmletGridAdv is given dgOrders, which
		// this call creates.
		InitializeComponent();

		// This parmlet is used to control the column options for our one grid
		ParmletGridAdv g = new ParmletGridAdv("MELMELIAOrder", inParm.ApplicationParm, dgOrders, this);

		// Set the parmlets to work with this window
		this.SetParmlet(new ParmletWindow[] { g });

		// Indicate that this form shows an activity grid where we log all activity that
		// occurs on this form
		this.EnableActivity = true;

		// These are the lines of text that will be shown at the bottom of the System Info window
		// when this form is open
		this.InfoMessage = new string[]
        {
            "With this form you can select orders (invoices, sales orders or estimates)",
            "and get a list of all of the inventory assembly items that are listed in",
            "those orders. You will have the option of showing the parts required to ",
            "build those inventory assembly items"
        };

		// We need to save a copy of the company parameters
		companyParm = inParm;

		this.ItemData = inItemData;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		// Base cleanup runs on both the disposing and the finalizer path.
		base.Dispose(disposing);
	}


	#region Component Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
		this.dateEnd = new DevExpress.XtraEditors.DateEdit();
		this.dateBegin = new DevExpress.XtraEditors.DateEdit();
		this.comboDate = new DevExpress.XtraEditors.ComboBoxEdit();
		this.comboOrderType = new DevExpress.XtraEditors.ComboBoxEdit();
		this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
		this.btnExit = new DevExpress.XtraEditors.SimpleButton();
		this.btnProcessSelected = new DevExpress.XtraEditors.SimpleButton();
		this.btnLoad = new DevExpress.XtraEditors.SimpleButton();
		this.btnProcessAll = new DevExpress.XtraEditors.SimpleButton();
		this.dgOrders = new DevExpress.XtraGrid.GridControl();
		this.dsOrders = new DALROTIX.DALROTIXQuickInvoice();
		this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
		this.colRefNumber = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colTxnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colIsPending = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colIsToBePrinted = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipDate = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colCustomer = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colClass = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colARAccount = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colTemplate = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colTerms = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colSalesRep = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipMethod = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillAddress0 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillAddress5 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillCity = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipAddress0 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillState = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colBillCountry = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipAddress5 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipCity = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipState = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipPostalCode = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colShipCountry = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colPONumber = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colFOB = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colMemo = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colProject = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colCustomerFullName = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colSubtotal = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colSalesTaxTotal = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colAppliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colAmountTotal = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colAmountOpen = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colSalesTaxPercentage = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colCustomerMsg = new DevExpress.XtraGrid.Columns.GridColumn();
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
		this.colIsFullyInvoiced = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colIsManuallyClosed = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colIsFinanceCharge = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colIsPaid = new DevExpress.XtraGrid.Columns.GridColumn();
		this.colIsToBeEmailed = new DevExpress.XtraGrid.Columns.GridColumn();
		((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
		this.groupControl1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties.VistaTimeProperties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.comboDate.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.comboOrderType.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.dsOrders)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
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
		this.XMLTreeListDisplay.Location = new System.Drawing.Point(161, 0);
		this.XMLTreeListDisplay.Size = new System.Drawing.Size(278, 297);
		// 
		// groupControl1
		// 
		this.groupControl1.Controls.Add(this.dateEnd);
		this.groupControl1.Controls.Add(this.dateBegin);
		this.groupControl1.Controls.Add(this.comboDate);
		this.groupControl1.Location = new System.Drawing.Point(7, 6);
		this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.groupControl1.Name = "groupControl1";
		this.groupControl1.Size = new System.Drawing.Size(267, 58);
		this.groupControl1.TabIndex = 8;
		this.groupControl1.Text = "Date Selection";
		// 
		// dateEnd
		// 
		this.dateEnd.EditValue = new System.DateTime(2006, 11, 27, 10, 36, 1, 0);
		this.dateEnd.Location = new System.Drawing.Point(144, 39);
		this.dateEnd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.dateEnd.Name = "dateEnd";
		this.dateEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.dateEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
		this.dateEnd.Size = new System.Drawing.Size(117, 20);
		this.dateEnd.TabIndex = 2;
		this.dateEnd.ToolTip = "Select the ending date (custom)";
		this.dateEnd.EditValueChanged += new System.EventHandler(this.dateBegin_EditValueChanged);
		// 
		// dateBegin
		// 
		this.dateBegin.EditValue = new System.DateTime(2006, 11, 27, 10, 36, 1, 0);
		this.dateBegin.Location = new System.Drawing.Point(144, 20);
		this.dateBegin.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.dateBegin.Name = "dateBegin";
		this.dateBegin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.dateBegin.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
		this.dateBegin.Size = new System.Drawing.Size(117, 20);
		this.dateBegin.TabIndex = 1;
		this.dateBegin.ToolTip = "Select the beginning date (custom)";
		this.dateBegin.EditValueChanged += new System.EventHandler(this.dateBegin_EditValueChanged);
		// 
		// comboDate
		// 
		this.comboDate.EditValue = "Custom";
		this.comboDate.Location = new System.Drawing.Point(7, 20);
		this.comboDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.comboDate.Name = "comboDate";
		this.comboDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.comboDate.Size = new System.Drawing.Size(130, 20);
		this.comboDate.TabIndex = 0;
		this.comboDate.ToolTip = "Select the range of dates for orders to load";
		this.comboDate.SelectedIndexChanged += new System.EventHandler(this.comboDate_SelectedIndexChanged);
		// 
		// comboOrderType
		// 
		this.comboOrderType.Location = new System.Drawing.Point(151, 72);
		this.comboOrderType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.comboOrderType.Name = "comboOrderType";
		this.comboOrderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.comboOrderType.Properties.Items.AddRange(new object[] {
            "Invoice",
            "Sales Order",
            "Estimate"});
		this.comboOrderType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		this.comboOrderType.Size = new System.Drawing.Size(117, 20);
		this.comboOrderType.TabIndex = 9;
		this.comboOrderType.ToolTip = "Specify the type of order to load";
		this.comboOrderType.SelectedIndexChanged += new System.EventHandler(this.comboOrderType_SelectedIndexChanged);
		// 
		// labelControl1
		// 
		this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		this.labelControl1.Location = new System.Drawing.Point(21, 72);
		this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.labelControl1.Name = "labelControl1";
		this.labelControl1.Size = new System.Drawing.Size(55, 13);
		this.labelControl1.TabIndex = 10;
		this.labelControl1.Text = "Order Type";
		// 
		// btnExit
		// 
		this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnExit.Location = new System.Drawing.Point(281, 110);
		this.btnExit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.btnExit.Name = "btnExit";
		this.btnExit.Size = new System.Drawing.Size(110, 26);
		this.btnExit.TabIndex = 18;
		this.btnExit.Text = "Exit";
		this.btnExit.ToolTip = "Exit this program";
		this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
		// 
		// btnProcessSelected
		// 
		this.btnProcessSelected.Enabled = false;
		this.btnProcessSelected.Location = new System.Drawing.Point(281, 78);
		this.btnProcessSelected.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.btnProcessSelected.Name = "btnProcessSelected";
		this.btnProcessSelected.Size = new System.Drawing.Size(110, 26);
		this.btnProcessSelected.TabIndex = 17;
		this.btnProcessSelected.Text = "Process Selected";
		this.btnProcessSelected.ToolTip = "Process only those orders that are selected";
		this.btnProcessSelected.Click += new System.EventHandler(this.btnProcessSelected_Click);
		// 
		// btnLoad
		// 
		this.btnLoad.Location = new System.Drawing.Point(281, 13);
		this.btnLoad.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.btnLoad.Name = "btnLoad";
		this.btnLoad.Size = new System.Drawing.Size(110, 26);
		this.btnLoad.TabIndex = 16;
		this.btnLoad.Text = "Load Orders";
		this.btnLoad.ToolTip = "Load the selected orders from QuickBooks so you can work with them";
		this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
		// 
		// btnProcessAll
		// 
		this.btnProcessAll.Enabled = false;
		this.btnProcessAll.Location = new System.Drawing.Point(281, 46);
		this.btnProcessAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.btnProcessAll.Name = "btnProcessAll";
		this.btnProcessAll.Size = new System.Drawing.Size(110, 26);
		this.btnProcessAll.TabIndex = 15;
		this.btnProcessAll.Text = "Process All";
		this.btnProcessAll.ToolTip = "Process ALL of the orders shown";
		this.btnProcessAll.Click += new System.EventHandler(this.btnProcessAll_Click);
		// 
		// dgOrders
		// 
		this.dgOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right));
		this.dgOrders.DataMember = "InvoiceData";
		this.dgOrders.DataSource = this.dsOrders;
		this.dgOrders.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.dgOrders.Location = new System.Drawing.Point(7, 143);
		this.dgOrders.MainView = this.gridView1;
		this.dgOrders.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.dgOrders.Name = "dgOrders";
		this.dgOrders.Size = new System.Drawing.Size(425, 154);
		this.dgOrders.TabIndex = 19;
		this.dgOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
		// 
		// dsOrders
		// 
		this.dsOrders.DataSetName = "DALROTIXQuickInvoice";
		this.dsOrders.Locale = new System.Globalization.CultureInfo("en-US");
		this.dsOrders.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
		// 
		// gridView1
		// 
		this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.colRefNumber,
		this.colTransDate,
		this.colTxnNumber,
		this.colIsPending,
		this.colIsToBePrinted,
		this.colDueDate,
		this.colShipDate,
		this.colCustomer,
		this.colClass,
		this.colARAccount,
		this.colTemplate,
		this.colTerms,
		this.colSalesRep,
		this.colShipMethod,
		this.colBillAddress0,
		this.colBillAddress1,
		this.colBillAddress5,
		this.colBillAddress2,
		this.colBillAddress3,
		this.colBillAddress4,
		this.colBillCity,
		this.colShipAddress0,
		this.colBillState,
		this.colBillPostalCode,
		this.colBillCountry,
		this.colShipAddress1,
		this.colShipAddress2,
		this.colShipAddress5,
		this.colShipAddress3,
		this.colShipAddress4,
		this.colShipCity,
		this.colShipState,
		this.colShipPostalCode,
		this.colShipCountry,
		this.colPONumber,
		this.colFOB,
		this.colMemo,
		this.colProject,
		this.colCustomerFullName,
		this.colSubtotal,
		this.colSalesTaxTotal,
		this.colAppliedAmount,
		this.colAmountTotal,
		this.colAmountOpen,
		this.colSalesTaxPercentage,
		this.colCustomerMsg,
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
		this.colIsFullyInvoiced,
		this.colIsManuallyClosed,
		this.colIsActive,
		this.colIsFinanceCharge,
		this.colIsPaid,
		this.colIsToBeEmailed});

		this.gridView1.GridControl = this.dgOrders;
		this.gridView1.Name = "gridView1";
		this.gridView1.OptionsBehavior.Editable = false;
        this.gridView1.OptionsSelection.MultiSelect = true;

		this.colRefNumber.Caption = "Order";
		this.colRefNumber.FieldName = "RefNumber";
		this.colRefNumber.Name = "colRefNumber";
		this.colRefNumber.Visible = true;
		this.colRefNumber.VisibleIndex = 0;

		this.colTransDate.Caption = "Date";
		this.colTransDate.FieldName = "TransDate";
		this.colTransDate.Name = "colTransDate";
		this.colTransDate.Visible = true;
		this.colTransDate.VisibleIndex = 1;

		this.colTxnNumber.Caption = "TxnNumber";
		this.colTxnNumber.FieldName = "TxnNumber";
		this.colTxnNumber.Name = "colTxnNumber";

		this.colIsPending.Caption = "IsPending";
		this.colIsPending.FieldName = "IsPending";
		this.colIsPending.Name = "colIsPending";

		this.colIsToBePrinted.Caption = "IsToBePrinted";
		this.colIsToBePrinted.FieldName = "IsToBePrinted";
		this.colIsToBePrinted.Name = "colIsToBePrinted";

		this.colDueDate.Caption = "Due Date";
		this.colDueDate.FieldName = "DueDate";
		this.colDueDate.Name = "colDueDate";

		this.colShipDate.Caption = "Ship Date";
		this.colShipDate.FieldName = "ShipDate";
		this.colShipDate.Name = "colShipDate";

		this.colCustomer.Caption = "Customer";
		this.colCustomer.FieldName = "CustomerName";
		this.colCustomer.Name = "colCustomer";
		this.colCustomer.Visible = true;
		this.colCustomer.VisibleIndex = 2;

		this.colClass.Caption = "Class";
		this.colClass.FieldName = "Class";
		this.colClass.Name = "colClass";

		this.colARAccount.Caption = "ARAccount";
		this.colARAccount.FieldName = "ARAccount";
		this.colARAccount.Name = "colARAccount";

		this.colTemplate.Caption = "Template";
		this.colTemplate.FieldName = "Template";
		this.colTemplate.Name = "colTemplate";

		this.colTerms.Caption = "Terms";
		this.colTerms.FieldName = "Terms";
		this.colTerms.Name = "colTerms";

		this.colSalesRep.Caption = "SalesRep";
		this.colSalesRep.FieldName = "SalesRep";
		this.colSalesRep.Name = "colSalesRep";


		this.colShipMethod.Caption = "Ship Method";
		this.colShipMethod.FieldName = "ShipMethod";
		this.colShipMethod.Name = "colShipMethod";

		this.colBillAddress0.Caption = "BillAddress0";
		this.colBillAddress0.FieldName = "BillAddress0";
		this.colBillAddress0.Name = "colBillAddress0";

		this.colBillAddress1.Caption = "BillAddress1";
		this.colBillAddress1.FieldName = "BillAddress1";
		this.colBillAddress1.Name = "colBillAddress1";

		this.colBillAddress5.Caption = "BillAddress5";
		this.colBillAddress5.FieldName = "BillAddress5";
		this.colBillAddress5.Name = "colBillAddress5";

		this.colBillAddress2.Caption = "BillAddress2";
		this.colBillAddress2.FieldName = "BillAddress2";
		this.colBillAddress2.Name = "colBillAddress2";

		this.colBillAddress3.Caption = "BillAddress3";
		this.colBillAddress3.FieldName = "BillAddress3";
		this.colBillAddress3.Name = "colBillAddress3";

		this.colBillAddress4.Caption = "BillAddress4";
		this.colBillAddress4.FieldName = "BillAddress4";
		this.colBillAddress4.Name = "colBillAddress4";

		this.colBillCity.Caption = "BillCity";
		this.colBillCity.FieldName = "BillCity";
		this.colBillCity.Name = "colBillCity";

		this.colShipAddress0.Caption = "ShipAddress0";
		this.colShipAddress0.FieldName = "ShipAddress0";
		this.colShipAddress0.Name = "colShipAddress0";

		this.colBillState.Caption = "BillState";
		this.colBillState.FieldName = "BillState";
		this.colBillState.Name = "colBillState";

		this.colBillPostalCode.Caption = "BillPostalCode";
		this.colBillPostalCode.FieldName = "BillPostalCode";
		this.colBillPostalCode.Name = "colBillPostalCode";

		this.colBillCountry.Caption = "BillCountry";
		this.colBillCountry.FieldName = "BillCountry";
		this.colBillCountry.Name = "colBillCountry";

		this.colShipAddress1.Caption = "ShipAddress1";
		this.colShipAddress1.FieldName = "ShipAddress1";
		this.colShipAddress1.Name = "colShipAddress1";

		this.colShipAddress2.Caption = "ShipAddress2";
		this.colShipAddress2.FieldName = "ShipAddress2";
		this.colShipAddress2.Name = "colShipAddress2";

		this.colShipAddress5.Caption = "ShipAddress5";
		this.colShipAddress5.FieldName = "ShipAddress5";
		this.colShipAddress5.Name = "colShipAddress5";

		this.colShipAddress3.Caption = "ShipAddress3";
		this.colShipAddress3.FieldName = "ShipAddress3";
		this.colShipAddress3.Name = "colShipAddress3";

		this.colShipAddress4.Caption = "ShipAddress4";
		this.colShipAddress4.FieldName = "ShipAddress4";
		this.colShipAddress4.Name = "colShipAddress4";

		this.colShipCity.Caption = "ShipCity";
		this.colShipCity.FieldName = "ShipCity";
		this.colShipCity.Name = "colShipCity";

		this.colShipState.Caption = "ShipState";
		this.colShipState.FieldName = "ShipState";
		this.colShipState.Name = "colShipState";

		this.colShipPostalCode.Caption = "ShipPostalCode";
		this.colShipPostalCode.FieldName = "ShipPostalCode";
		this.colShipPostalCode.Name = "colShipPostalCode";

		this.colShipCountry.Caption = "ShipCountry";
		this.colShipCountry.FieldName = "ShipCountry";
		this.colShipCountry.Name = "colShipCountry";

		this.colPONumber.Caption = "PONumber";
		this.colPONumber.FieldName = "PONumber";
		this.colPONumber.Name = "colPONumber";

		this.colFOB.Caption = "FOB";
		this.colFOB.FieldName = "FOB";
		this.colFOB.Name = "colFOB";

		this.colMemo.Caption = "Memo";
		this.colMemo.FieldName = "Memo";
		this.colMemo.Name = "colMemo";

		this.colProject.Caption = "Project";
		this.colProject.FieldName = "Project";
		this.colProject.Name = "colProject";

		this.colCustomerFullName.Caption = "CustomerFullName";
		this.colCustomerFullName.FieldName = "CustomerFullName";
		this.colCustomerFullName.Name = "colCustomerFullName";

		this.colSubtotal.Caption = "Subtotal";
		this.colSubtotal.FieldName = "Subtotal";
		this.colSubtotal.Name = "colSubtotal";

		this.colSalesTaxTotal.Caption = "SalesTaxTotal";
		this.colSalesTaxTotal.FieldName = "SalesTaxTotal";
		this.colSalesTaxTotal.Name = "colSalesTaxTotal";

		this.colAppliedAmount.Caption = "AppliedAmount";
		this.colAppliedAmount.FieldName = "AppliedAmount";
		this.colAppliedAmount.Name = "colAppliedAmount";

		this.colAmountTotal.Caption = "AmountTotal";
		this.colAmountTotal.FieldName = "AmountTotal";
		this.colAmountTotal.Name = "colAmountTotal";

		this.colAmountOpen.Caption = "AmountOpen";
		this.colAmountOpen.FieldName = "AmountOpen";
		this.colAmountOpen.Name = "colAmountOpen";

		this.colSalesTaxPercentage.Caption = "SalesTaxPercentage";
		this.colSalesTaxPercentage.FieldName = "SalesTaxPercentage";
		this.colSalesTaxPercentage.Name = "colSalesTaxPercentage";

		this.colCustomerMsg.Caption = "CustomerMsg";
		this.colCustomerMsg.FieldName = "CustomerMsg";
		this.colCustomerMsg.Name = "colCustomerMsg";

		this.colOther.Caption = "Other";
		this.colOther.FieldName = "Other";
		this.colOther.Name = "colOther";

		this.colOrderOption001.Caption = "OrderOption001";
		this.colOrderOption001.FieldName = "OrderOption001";
		this.colOrderOption001.Name = "colOrderOption001";

		this.colOrderOption002.Caption = "OrderOption002";
		this.colOrderOption002.FieldName = "OrderOption002";
		this.colOrderOption002.Name = "colOrderOption002";

		this.colOrderOption003.Caption = "OrderOption003";
		this.colOrderOption003.FieldName = "OrderOption003";
		this.colOrderOption003.Name = "colOrderOption003";

		this.colOrderOption004.Caption = "OrderOption004";
		this.colOrderOption004.FieldName = "OrderOption004";
		this.colOrderOption004.Name = "colOrderOption004";

		this.colOrderOption005.Caption = "OrderOption005";
		this.colOrderOption005.FieldName = "OrderOption005";
		this.colOrderOption005.Name = "colOrderOption005";

		this.colOrderOption006.Caption = "OrderOption006";
		this.colOrderOption006.FieldName = "OrderOption006";
		this.colOrderOption006.Name = "colOrderOption006";

		this.colOrderOption007.Caption = "OrderOption007";
		this.colOrderOption007.FieldName = "OrderOption007";
		this.colOrderOption007.Name = "colOrderOption007";

		this.colOrderOption008.Caption = "OrderOption008";
		this.colOrderOption008.FieldName = "OrderOption008";
		this.colOrderOption008.Name = "colOrderOption008";

		this.colOrderOption009.Caption = "OrderOption009";
		this.colOrderOption009.FieldName = "OrderOption009";
		this.colOrderOption009.Name = "colOrderOption009";

		this.colIsFullyInvoiced.FieldName = "IsFullyInvoiced";
		this.colIsFullyInvoiced.Name = "colIsFullyInvoiced";

		this.colIsManuallyClosed.FieldName = "IsManuallyClosed";
		this.colIsManuallyClosed.Name = "colIsManuallyClosed";

		this.colIsActive.FieldName = "IsActive";
		this.colIsActive.Name = "colIsActive";

		this.colIsFinanceCharge.FieldName = "IsFinanceCharge";
		this.colIsFinanceCharge.Name = "colIsFinanceCharge";

		this.colIsPaid.FieldName = "IsPaid";
		this.colIsPaid.Name = "colIsPaid";

		this.colIsToBeEmailed.FieldName = "IsToBeEmailed";
		this.colIsToBeEmailed.Name = "colIsToBeEmailed";


		// 
		// MELMELIAOrder
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.ClientSize = new System.Drawing.Size(439, 323);
		this.Controls.Add(this.dgOrders);
		this.Controls.Add(this.btnExit);
		this.Controls.Add(this.btnProcessSelected);
		this.Controls.Add(this.btnLoad);
		this.Controls.Add(this.btnProcessAll);
		this.Controls.Add(this.labelControl1);
		this.Controls.Add(this.comboOrderType);
		this.Controls.Add(this.groupControl1);
		this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.Name = "MELMELIAOrder";
		this.helpBaseForm.SetShowHelp(this, true);
		this.Text = "Order Processing";
		this.Load += new System.EventHandler(this.MELMELIAOrder_Load);
		this.Controls.SetChildIndex(this.XMLTreeListDisplay, 0);
		this.Controls.SetChildIndex(this.groupControl1, 0);
		this.Controls.SetChildIndex(this.comboOrderType, 0);
		this.Controls.SetChildIndex(this.labelControl1, 0);
		this.Controls.SetChildIndex(this.btnProcessAll, 0);
		this.Controls.SetChildIndex(this.btnLoad, 0);
		this.Controls.SetChildIndex(this.btnProcessSelected, 0);
		this.Controls.SetChildIndex(this.btnExit, 0);
		this.Controls.SetChildIndex(this.dgOrders, 0);
		((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.XMLTreeListDisplay)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
		this.groupControl1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties.VistaTimeProperties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dateEnd.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties.VistaTimeProperties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dateBegin.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.comboDate.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.comboOrderType.Properties)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.dsOrders)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

	/// <summary>
	/// This function is called when the date range selection changes. 
	/// </summary>
	private void comboDate_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Only allow editing of dates when "Custom" type is selected
		if (comboDate.EditValue as string == "Custom")
		{
			// Picking a named range disables the editors; btnLoad_Click then ignores their values
			// and searches by the range name.
			dateBegin.Enabled = dateEnd.Enabled = true;
		}
		else
		{
			dateBegin.Enabled = dateEnd.Enabled = false;
		}
	}

	/// <summary>
	/// This function is called when the beginning or ending date value changes. The 
	/// ending date must not occur before the beginning date.
	/// </summary>
	private void dateBegin_EditValueChanged(object sender, System.EventArgs e)
	{
		// Shared by both date editors. When the begin date passes the end date, the end date is
		// pulled forward to match, and the end date's minimum follows the begin date both ways, so
		// the range can never run backwards. Moving the end date earlier than the begin date is
		// blocked by that minimum.
		if (dateBegin.DateTime > dateEnd.DateTime)
		{
			// Example: if the end date is the 5th and the begin date is set to the 10th, the end
			// date moves to the 10th.
			dateEnd.DateTime = dateBegin.DateTime;
		}
		// The minimum is reset on every change, including when the begin date moves earlier, so
		// the end editor can then go back as far as the new begin date.
		dateEnd.Properties.MinValue = dateBegin.DateTime;
	}

	/// <summary>
	/// This function is called when the order selection changes
	/// </summary>
	private void comboOrderType_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Remove the processing buttons. They will get re-activated after we reload
		btnProcessAll.Enabled = btnProcessSelected.Enabled = false;
	}

	/// <summary>
	/// Closes this window.
	/// </summary>
	private void btnExit_Click(object sender, System.EventArgs e)
	{
		// The button also has DialogResult Cancel, which only takes effect when this form is shown
		// modally.
		Close();
	}

	/// <summary>
	/// Sets up the date range and order type selections when the form loads
	/// </summary>
	private void MELMELIAOrder_Load(object sender, System.EventArgs e)
	{
		// The saved default must match one of the DALROTIXDate display names, or the literal
		// "Custom", for the filter in btnLoad_Click to resolve it.
		comboDate.Properties.Items.AddRange(DALROTIXDate.DisplayNames);
		// The saved default must match one of the DALROTIXDate display names, or the literal
		// "Custom", for the filter in btnLoad_Click to resolve it.
		comboDate.EditValue = companyParm.DateDefault.ParmValue;
		// The custom range starts as the single day of today. The right-hand assignment runs
		// first, so the begin date is set before the end date.
		dateEnd.DateTime = dateBegin.DateTime = DateTime.Today;
		dateEnd.Properties.MinValue = dateBegin.DateTime;

		// Only allow editing of dates when "Custom" type is selected
		if (comboDate.EditValue as string == "Custom")
		{
			dateBegin.Enabled = dateEnd.Enabled = true;
		}

		else
		{
			dateBegin.Enabled = dateEnd.Enabled = false;
		}
		// Set the order type
		comboOrderType.EditValue = this.companyParm.OrderType.ParmValue;
	}

	/// <summary>
	/// This function is called when you select the "Load" button. This will cause
	/// the orders to be loaded into the dataset held by dsOrders
	/// </summary>
	private void btnLoad_Click(object sender, System.EventArgs e)
	{
		// The success path ends with StatusMessage. The warning and exception paths end with
		// StatusClose.
		StatusWait("Loading orders...");

		Filter lFilter;
		// Building the filter is inside the try, so a failed DALROTIXDate.Search lands in the same
		// catch as a failed load.
		try
		{
			// Build our query to only load orders that match our criteria
			if ((comboDate.EditValue as string) == "Custom")
				lFilter = new Filter(dateBegin.DateTime, dateEnd.DateTime);
			else
				lFilter = new Filter(enFilterType.DateMacro, DALROTIXDate.Search(comboDate.EditValue.ToString()));

			// Load all of the orders of the selected type
			if ((comboOrderType.EditValue as string) == "Invoice")
			{
				// All three branches pass the same date filter and a second filter built from
				// DALROTIXGuidCustom; they differ only in the enObjectType passed.
				this.dsOrders = DALROTIX.Quick.Order.DataList(companyParm,
					DALROTIX.Quick.enObjectType.OOInvoice,
					lFilter, new Filter(new DALROTIXGuidCustom()));
			}
			else if ((comboOrderType.EditValue as string) == "Sales Order")
			{
				this.dsOrders = DALROTIX.Quick.Order.DataList(companyParm,
					DALROTIX.Quick.enObjectType.OOSalesOrder,
					lFilter, new Filter(new DALROTIXGuidCustom()));
			}
			else if ((comboOrderType.EditValue as string) == "Estimate")
			{
				this.dsOrders = DALROTIX.Quick.Order.DataList(companyParm,
					DALROTIX.Quick.enObjectType.OOEstimate,
					lFilter, new Filter(new DALROTIXGuidCustom()));
			}
			else
			{
				// The buttons are left as they were. Because changing the type disables them, they
				// are normally already off here.
				DALROTIXError.Warning("You must select an order type");
				StatusClose();
				return;
			}

			// Turn the processing buttons back on
			btnProcessAll.Enabled = btnProcessSelected.Enabled = true;

			// The grid is re-pointed at the new dataset because the load replaces dsOrders with a
			// fresh dataset object; the designer binding still refers to the old one.
			this.dgOrders.DataSource = this.dsOrders;
			StatusMessage("Ready to process");
		}
		catch (Exception x)
		{
			// Disabling here stops the process buttons from running on the grid left by an earlier
			// load after this load has failed.
			btnProcessAll.Enabled = btnProcessSelected.Enabled = false; // Remove the processing buttons

			// The using block disposes the error dialog once ShowDialog returns.
			using (DALROTIXError er = new DALROTIXError("Cannot load orders", x))
			{
				er.ShowDialog();
			}
			StatusClose();
		}
	}

	/// <summary>
	/// Called when "Process All Orders" button is clicked, calls processInvoice(true) process all order list
	/// </summary>
	private void btnProcessAll_Click(object sender, System.EventArgs e)
	{
		// Passing true processes every row in the grid view, selected or not.
		processInvoice(true);
	}

	/// <summary>
	/// Called when "Process Selected" button is clicked, calls processInvoice(false) process only selected orders
	/// </summary>
	private void btnProcessSelected_Click(object sender, System.EventArgs e)
	{
		// Passing false processes only the rows highlighted in the multi-select grid.
		processInvoice(false);
	}

	/// <summary>
	/// Go through and process all (if param all is true) or selected (if all is false) order lines
	/// </summary>
	private void processInvoice(bool all)
	{
		// No try/catch guards this method. An exception from ProcessOrder would leave the wait
		// status and the progress bar open and skip the results window.
		StatusWait("Processing orders...");

		// Create a results form
		DALROTIXResult result = new DALROTIXResult("Order Results", "MELMELIAOrder", companyParm.ApplicationParm);

		// Define our main processing object
		MELMELIAProcess processor = new MELMELIAProcess(companyParm, result, (string)comboOrderType.EditValue);

		// Rows are read through the grid view, and GetDataRow turns each row handle into the
		// DataRow from the loaded dataset.
		DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)dgOrders.MainView;

		if (all)
		{
			// The progress maximum equals the number of loop passes, so the bar fills once every
			// row is processed.
			ProgBarStart(gv.RowCount);

			for (int i = 0; i < gv.RowCount; i++)
			{
				ProgBarStep();
				processor.ProcessOrder(gv.GetDataRow(i));
			}
		}

		else
		{
			// With nothing selected the count is zero, no row is processed, and the results window
			// still opens with whatever ListOfRequired holds.
			ProgBarStart(gv.GetSelectedRows().Length);

			foreach (int intRow in gv.GetSelectedRows())
			{
				ProgBarStep();

				processor.ProcessOrder(gv.GetDataRow(intRow));
			}
		}

		// The progress bar is ended before the status is closed, and both happen before the
		// results window opens.
		ProgBarEnd();

		StatusClose();

		// The processor's collected list is passed to the new window, along with ItemData
		// unchanged. The window is opened without blocking, so this form stays usable.
		MELMELIAMultIssue2 MultFrm = new MELMELIAMultIssue2(this.companyParm, this.ItemData, processor.ListOfRequired);
		MultFrm.Show();
	}
}
}
