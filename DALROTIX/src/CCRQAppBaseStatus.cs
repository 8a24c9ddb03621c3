/*
 * Shows a read-only snapshot of the running application in a DevExpress vertical grid, with a
 * Close button and a Print button. The constructor builds every row through InitializeComponent
 * and keeps the passed parameter. Nothing is read from that parameter until the Load event, when
 * CCRQAppBaseStatus_Load copies values into each row's Properties.Value and then calls
 * CustomRowSetup three times to append one row per item, customer and vendor name. Callers can
 * hide the Version or Session category through VersionRow and SessionRow, and the Print button
 * expands every category before opening a print preview of the grid as it stands.
 */
#region Using Directives

using System;
using System.Collections ;
using System.ComponentModel;
using System.Drawing ;
using System.Windows.Forms ;

using DALROTIX.Quick ;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;


using DevExpress.XtraPrinting ;
using DevExpress.XtraReports;

#endregion

namespace DALROTIX 
{
    /// <summary>
    /// A read-only dialog that fills a vertical grid from three sources: the registration info, the
    /// current session and preferences of the passed parameter, and lists of item, customer and
    /// vendor names.
    /// </summary>
    public class CCRQAppBaseStatus : BaseDialog
    {
        #region Global data
        /// <summary>
        /// Holds the parameter passed to the constructor. It is assigned once and read only in the
        /// Load handler, where its CommonLocation and CurrentSession supply most of the row values.
        /// </summary>
        private CCRQParmUser localParm ;
        /// <summary>
        /// The grid uses a single-record view with editing turned off. It only displays values, and
        /// nothing is written back to the session or its preferences.
        /// </summary>
        private DevExpress.XtraVerticalGrid.VGridControl vgStatus;
		/// <summary>
		/// Each registration, path, session and version row below has its own text or check editor,
		/// bound through RowEdit in InitializeComponent. The row holds the value set at Load, and
		/// the editor only decides how that value is drawn.
		/// </summary>
		private EditorRow rowCompany;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtCompany;
		private EditorRow rowUser;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtUser;
      private EditorRow rowRegistration;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtRegistration;
		/// <summary>
		/// Parent of the six session rows. Its Visible flag is what the SessionRow property reads
		/// and writes, so hiding it hides all six rows at once.
		/// </summary>
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowSession;
		private EditorRow rowCompanyName;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtCompanyName;
		/// <summary>
		/// The session flags use their own check editors, cbAutoLog, cbSingleUser and cbPersonal,
		/// not the shared cbCheckBox. Changing cbCheckBox therefore leaves these three rows alone.
		/// </summary>
		private EditorRow rowAutoLog;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbAutoLog;
		private EditorRow rowSingleUser;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbSingleUser;
		/// <summary>
		/// The four version rows sit under categoryRowVers, which starts collapsed and is the
		/// category that VersionRow shows or hides.
		/// </summary>
		private EditorRow rowMajorVersion;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtMajorVersion;
		private EditorRow rowMinorVersion;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtMinorVersion;
		private EditorRow rowProductName;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtProductName;
		private EditorRow rowMinimumVersion;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtMinimumVersion;
		private EditorRow rowSupportedVersion;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtSupportedVersion;
		private EditorRow rowCountry;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtCountry;
		private EditorRow rowAccess ;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbPersonal;
		/// <summary>
		/// First of the six top-level rows added to vgStatus, in this order: Registration, Paths,
		/// Session, Version, Preferences, Custom Fields. The grid draws them in that order, not in
		/// the order the fields are declared.
		/// </summary>
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow sectionRegistration;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowPaths;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCommonPath;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowLocalPath;
      private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtCommonPath;
      private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtLocalPath;
      /// <summary>
      /// Parent of eleven subcategories, from Accounting to Time &amp; Expenses. It and each of
      /// those subcategories start collapsed, so a user sees only the Preferences caption until
      /// they expand it or print.
      /// </summary>
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowPreferences;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowAccounting;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsUsingAccountNumber ;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowInventory;
      /// <summary>
      /// Nested inside Items &amp; Inventory, this is the only category two levels below
      /// Preferences. It holds twelve rows, from the multi-location flags down to barcode scanning.
      /// </summary>
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowAdvancedInventory;
      /// <summary>
      /// This one check editor is shared by every boolean preference row, so changing its
      /// properties changes all of them at once.
      /// </summary>
      private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbCheckBox;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsRequiringAccount;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsUsingClassTracking;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsAssigningJournalEntryNumbers;
      /// <summary>
      /// Anchored to the bottom edge and wired to btnPrint_Click in InitializeComponent. btnOK
      /// comes from BaseDialog and is only moved and relabelled Close here.
      /// </summary>
      private DevExpress.XtraEditors.SimpleButton btnPrint;
      /// <summary>
      /// This text editor is shared by the charge-basis, report-basis, sales-tax and FIFO date
      /// rows. As with cbCheckBox, one change affects them all.
      /// </summary>
      private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtText;
      /// <summary>
      /// This row and several other preference rows, such as the closing date, discount account,
      /// shipping method and markup, get no RowEdit, so they use neither cbCheckBox nor txtText.
      /// </summary>
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDaysBillsAreDue;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsAutomaticallyUsingDiscounts;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAgingReportBasis;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSummaryReportBasis;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsMultiCurrencyOn;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categorySales;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsTrackingReimbursedExpensesAsIincome;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsAutoApplyingPayments;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsUsingPriceLevels;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsRoundingSalesPriceUp;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDefaultItemSalesTaxRef;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowPaySalesTax;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDefaultTaxableSalsTaxCodeRef;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDefaultNonTaxableSalesTaxCodeRef;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryFinanceCharge;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAnnualInterestRate;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMinFinanceCharge;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowGracePeriod;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsAssessingForOverdueCharges;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCalculateChargesFrom;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsMarkedToBePrinted;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsUsingInventory;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowEnhancedInventoryReceivingEnabled;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsMultiLocationInventoryAvailable;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsMultiLocationEnabled ;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsTrackingSerialNumber;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsTrackingOnSalesTransactionsEnabled;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsTrackingOnPurchaseTransactionsEnabled;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsTrackingOnInventoryAdjustmentEnabled;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsTrackingOnBuildAssemblyEnabled;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowFIFOEnabled;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowFIFOEffectiveDate;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryEstimates;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsUsingEstimates;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsUsingProgressInvoicing;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsPrintingItemsWithZeroAmounts;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowIsTrackingLotNumber;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAssignedClassesTo;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowClosingDate;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryBills;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDefaultDiscountAccount;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowFinanceChargeAccount;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryMultipleCurrency;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowHomeCurrency;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryPayments;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryReports;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDefaultShipMethod;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDefaultFOB;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categorySalesTax;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryTimeExpenses;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowFirstDayOfWeek;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDefaultMarkup;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowRSBEnabled;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowBarcode;
      private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSalesTaxEnabled;
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowVers;
      /// <summary>
      /// Starts with no child rows and, like the preference categories, starts collapsed. Only
      /// CustomRowSetup adds to it, during Load.
      /// </summary>
      private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryCustom;
      private System.ComponentModel.IContainer components;
      public System.Collections.Generic.SortedList<int, ParmletScreenCustom> ItemOption;
        #endregion
        // -----------------------------------------------------------------------------------------
        #region Constructor / Destructor and InitializeComponent() 
        public CCRQAppBaseStatus(CCRQParmUser inParm)
        {
            // The controls are built before the parameter is stored. Nothing reads localParm until
            // Load, so it only has to be set by then.
            InitializeComponent();
            localParm = inParm;
        }

        /// <summary>
        /// components is never assigned in this class, so the null check skips it and only the base
        /// dialog's disposal does work.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call, not when called from the
            // finalizer, and only then is it proper to touch other managed objects such as
            // components.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Runs in both cases. vgStatus and btnPrint were added to Controls, so the base form's
            // disposal reaches them.
            base.Dispose( disposing );
        }
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.vgStatus = new DevExpress.XtraVerticalGrid.VGridControl();
            this.sectionRegistration = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowCompany = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtCompany = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowUser = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtUser = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowRegistration = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtRegistration = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRowPaths = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowCommonPath = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtCommonPath = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowLocalPath = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtLocalPath = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRowSession = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowCompanyName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtCompanyName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowAutoLog = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.cbAutoLog = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rowSingleUser = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.cbSingleUser = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rowProductName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtProductName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowCountry = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtCountry = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowAccess = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.cbPersonal = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.categoryRowVers = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowMajorVersion = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtMajorVersion = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowMinorVersion = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtMinorVersion = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowMinimumVersion = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtMinimumVersion = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowSupportedVersion = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtSupportedVersion = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRowPreferences = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.categoryRowAccounting = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowIsUsingAccountNumber = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.cbCheckBox = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rowIsRequiringAccount = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsUsingClassTracking = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowAssignedClassesTo = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsAssigningJournalEntryNumbers = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowClosingDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryBills = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowDaysBillsAreDue = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsAutomaticallyUsingDiscounts = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDefaultDiscountAccount = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryFinanceCharge = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowAnnualInterestRate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowMinFinanceCharge = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowGracePeriod = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowFinanceChargeAccount = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsAssessingForOverdueCharges = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowCalculateChargesFrom = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsMarkedToBePrinted = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.txtText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRowInventory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowIsUsingInventory = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryRowAdvancedInventory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowIsMultiLocationInventoryAvailable = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsMultiLocationEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowRSBEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsTrackingSerialNumber = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsTrackingLotNumber = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsTrackingOnSalesTransactionsEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsTrackingOnPurchaseTransactionsEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsTrackingOnInventoryAdjustmentEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsTrackingOnBuildAssemblyEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowFIFOEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowFIFOEffectiveDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowBarcode = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowEnhancedInventoryReceivingEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryEstimates = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowIsUsingEstimates = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsUsingProgressInvoicing = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsPrintingItemsWithZeroAmounts = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryMultipleCurrency = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowIsMultiCurrencyOn = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowHomeCurrency = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryPayments = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowIsAutoApplyingPayments = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryReports = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowSummaryReportBasis = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowAgingReportBasis = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categorySales = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowDefaultShipMethod = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDefaultFOB = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsUsingPriceLevels = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsRoundingSalesPriceUp = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categorySalesTax = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowSalesTaxEnabled = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDefaultItemSalesTaxRef = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDefaultTaxableSalsTaxCodeRef = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDefaultNonTaxableSalesTaxCodeRef = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowPaySalesTax = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryTimeExpenses = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowFirstDayOfWeek = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowIsTrackingReimbursedExpensesAsIincome = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDefaultMarkup = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.categoryCustom = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            ((System.ComponentModel.ISupportInitialize)(this.vgStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSingleUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMajorVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinorVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimumVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupportedVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPersonal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommonPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtText)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 337);
            this.btnOK.Size = new System.Drawing.Size(72, 28);
            this.btnOK.Text = "Close";
            // 
            // vgStatus
            // 
            this.vgStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vgStatus.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vgStatus.Location = new System.Drawing.Point(7, 7);
            this.vgStatus.Name = "vgStatus";
            this.vgStatus.OptionsBehavior.Editable = false;
            this.vgStatus.RecordWidth = 141;
            this.vgStatus.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.txtCompany,
            this.txtUser,
            this.txtRegistration,
            this.txtCompanyName,
            this.cbAutoLog,
            this.cbSingleUser,
            this.txtMajorVersion,
            this.txtMinorVersion,
            this.txtProductName,
            this.txtMinimumVersion,
            this.txtSupportedVersion,
            this.txtCountry,
            this.cbPersonal,
            this.txtCommonPath,
            this.txtLocalPath,
            this.cbCheckBox,
            this.txtText});
            this.vgStatus.RowHeaderWidth = 59;
            this.vgStatus.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.sectionRegistration,
            this.categoryRowPaths,
            this.categoryRowSession,
            this.categoryRowVers,
            this.categoryRowPreferences,
            this.categoryCustom});
            this.vgStatus.Size = new System.Drawing.Size(526, 324);
            this.vgStatus.TabIndex = 2;
            // 
            // txtCompany
            // 
            this.txtCompany.AutoHeight = false;
            this.txtCompany.Name = "txtCompany";
            // 
            // txtUser
            // 
            this.txtUser.AutoHeight = false;
            this.txtUser.Name = "txtUser";
            // 
            // txtRegistration
            // 
            this.txtRegistration.AutoHeight = false;
            this.txtRegistration.Name = "txtRegistration";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.AutoHeight = false;
            this.txtCompanyName.Name = "txtCompanyName";
            // 
            // cbAutoLog
            // 
            this.cbAutoLog.AutoHeight = false;
            this.cbAutoLog.Name = "cbAutoLog";
            // 
            // cbSingleUser
            // 
            this.cbSingleUser.AutoHeight = false;
            this.cbSingleUser.Name = "cbSingleUser";
            // 
            // txtMajorVersion
            // 
            this.txtMajorVersion.AutoHeight = false;
            this.txtMajorVersion.Name = "txtMajorVersion";
            // 
            // txtMinorVersion
            // 
            this.txtMinorVersion.AutoHeight = false;
            this.txtMinorVersion.Name = "txtMinorVersion";
            // 
            // txtProductName
            // 
            this.txtProductName.AutoHeight = false;
            this.txtProductName.Name = "txtProductName";
            // 
            // txtMinimumVersion
            // 
            this.txtMinimumVersion.AutoHeight = false;
            this.txtMinimumVersion.Name = "txtMinimumVersion";
            // 
            // txtSupportedVersion
            // 
            this.txtSupportedVersion.AutoHeight = false;
            this.txtSupportedVersion.Name = "txtSupportedVersion";
            // 
            // txtCountry
            // 
            this.txtCountry.AutoHeight = false;
            this.txtCountry.Name = "txtCountry";
            // 
            // cbPersonal
            // 
            this.cbPersonal.AutoHeight = false;
            this.cbPersonal.Name = "cbPersonal";
            // 
            // txtCommonPath
            // 
            this.txtCommonPath.AutoHeight = false;
            this.txtCommonPath.Name = "txtCommonPath";
            // 
            // txtLocalPath
            // 
            this.txtLocalPath.AutoHeight = false;
            this.txtLocalPath.Name = "txtLocalPath";
            // 
            // cbCheckBox
            // 
            this.cbCheckBox.AutoHeight = false;
            this.cbCheckBox.Name = "cbCheckBox";
            // 
            // txtText
            // 
            this.txtText.AutoHeight = false;
            this.txtText.Name = "txtText";
            // 
            // sectionRegistration
            // 
            this.sectionRegistration.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowCompany,
            this.rowUser,
            this.rowRegistration});
            this.sectionRegistration.Name = "sectionRegistration";
            this.sectionRegistration.Properties.Caption = "Registration";
            // 
            // rowCompany
            // 
            this.rowCompany.Name = "rowCompany";
            this.rowCompany.Properties.Caption = "Company";
            this.rowCompany.Properties.RowEdit = this.txtCompany;
            // 
            // rowUser
            // 
            this.rowUser.Name = "rowUser";
            this.rowUser.Properties.Caption = "User";
            this.rowUser.Properties.RowEdit = this.txtUser;
            // 
            // rowRegistration
            // 
            this.rowRegistration.Name = "rowRegistration";
            this.rowRegistration.Properties.Caption = "Registration";
            this.rowRegistration.Properties.RowEdit = this.txtRegistration;
            // 
            // categoryRowPaths
            // 
            this.categoryRowPaths.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowCommonPath,
            this.rowLocalPath});
            this.categoryRowPaths.Name = "categoryRowPaths";
            this.categoryRowPaths.Properties.Caption = "Paths";
            // 
            // rowCommonPath
            // 
            this.rowCommonPath.Name = "rowCommonPath";
            this.rowCommonPath.Properties.Caption = "Common Location";
            this.rowCommonPath.Properties.RowEdit = this.txtCommonPath;
            // 
            // rowLocalPath
            // 
            this.rowLocalPath.Name = "rowLocalPath";
            this.rowLocalPath.Properties.Caption = "Local Path";
            this.rowLocalPath.Properties.RowEdit = this.txtLocalPath;
            // 
            // categoryRowSession
            // 
            this.categoryRowSession.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowCompanyName,
            this.rowAutoLog,
            this.rowSingleUser,
            this.rowProductName,
            this.rowCountry,
            this.rowAccess});
            this.categoryRowSession.Height = 19;
            this.categoryRowSession.Name = "categoryRowSession";
            this.categoryRowSession.Properties.Caption = "Session";
            // 
            // rowCompanyName
            // 
            this.rowCompanyName.Name = "rowCompanyName";
            this.rowCompanyName.Properties.Caption = "Company Name";
            this.rowCompanyName.Properties.RowEdit = this.txtCompanyName;
            // 
            // rowAutoLog
            // 
            this.rowAutoLog.Name = "rowAutoLog";
            this.rowAutoLog.Properties.Caption = "Autolog";
            this.rowAutoLog.Properties.RowEdit = this.cbAutoLog;
            // 
            // rowSingleUser
            // 
            this.rowSingleUser.Name = "rowSingleUser";
            this.rowSingleUser.Properties.Caption = "Single User";
            this.rowSingleUser.Properties.RowEdit = this.cbSingleUser;
            // 
            // rowProductName
            // 
            this.rowProductName.Name = "rowProductName";
            this.rowProductName.Properties.Caption = "Product Name";
            this.rowProductName.Properties.RowEdit = this.txtProductName;
            // 
            // rowCountry
            // 
            this.rowCountry.Name = "rowCountry";
            this.rowCountry.Properties.Caption = "Country";
            this.rowCountry.Properties.RowEdit = this.txtCountry;
            // 
            // rowAccess
            // 
            this.rowAccess.Name = "rowAccess";
            this.rowAccess.Properties.Caption = "Access Personal Info";
            this.rowAccess.Properties.RowEdit = this.cbPersonal;
            // 
            // categoryRowVers
            // 
            this.categoryRowVers.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowMajorVersion,
            this.rowMinorVersion,
            this.rowMinimumVersion,
            this.rowSupportedVersion});
            this.categoryRowVers.Expanded = false;
            this.categoryRowVers.Name = "categoryRowVers";
            this.categoryRowVers.Properties.Caption = "Version";
            // 
            // rowMajorVersion
            // 
            this.rowMajorVersion.Name = "rowMajorVersion";
            this.rowMajorVersion.Properties.Caption = "Major Version";
            this.rowMajorVersion.Properties.RowEdit = this.txtMajorVersion;
            // 
            // rowMinorVersion
            // 
            this.rowMinorVersion.Name = "rowMinorVersion";
            this.rowMinorVersion.Properties.Caption = "Minor Version";
            this.rowMinorVersion.Properties.RowEdit = this.txtMinorVersion;
            // 
            // rowMinimumVersion
            // 
            this.rowMinimumVersion.Name = "rowMinimumVersion";
            this.rowMinimumVersion.Properties.Caption = "Minimum Version";
            this.rowMinimumVersion.Properties.RowEdit = this.txtMinimumVersion;
            // 
            // rowSupportedVersion
            // 
            this.rowSupportedVersion.Name = "rowSupportedVersion";
            this.rowSupportedVersion.Properties.Caption = "Supported Version";
            this.rowSupportedVersion.Properties.RowEdit = this.txtSupportedVersion;
            // 
            // categoryRowPreferences
            // 
            this.categoryRowPreferences.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRowAccounting,
            this.categoryBills,
            this.categoryFinanceCharge,
            this.categoryRowInventory,
            this.categoryEstimates,
            this.categoryMultipleCurrency,
            this.categoryPayments,
            this.categoryReports,
            this.categorySales,
            this.categorySalesTax,
            this.categoryTimeExpenses});
            this.categoryRowPreferences.Expanded = false;
            this.categoryRowPreferences.Name = "categoryRowPreferences";
            this.categoryRowPreferences.Properties.Caption = "Preferences";
            // 
            // categoryRowAccounting
            // 
            this.categoryRowAccounting.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowIsUsingAccountNumber,
            this.rowIsRequiringAccount,
            this.rowIsUsingClassTracking,
            this.rowAssignedClassesTo,
            this.rowIsAssigningJournalEntryNumbers,
            this.rowClosingDate});
            this.categoryRowAccounting.Expanded = false;
            this.categoryRowAccounting.Name = "categoryRowAccounting";
            this.categoryRowAccounting.Properties.Caption = "Accounting";
            // 
            // rowIsUsingAccountNumber
            // 
            this.rowIsUsingAccountNumber.Name = "rowIsUsingAccountNumber";
            this.rowIsUsingAccountNumber.Properties.Caption = "Using Account #";
            this.rowIsUsingAccountNumber.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsRequiringAccount
            // 
            this.rowIsRequiringAccount.Name = "rowIsRequiringAccount";
            this.rowIsRequiringAccount.Properties.Caption = "Account Required";
            this.rowIsRequiringAccount.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsUsingClassTracking
            // 
            this.rowIsUsingClassTracking.Name = "rowIsUsingClassTracking";
            this.rowIsUsingClassTracking.Properties.Caption = "Class Tracking";
            this.rowIsUsingClassTracking.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowAssignedClassesTo
            // 
            this.rowAssignedClassesTo.Name = "rowAssignedClassesTo";
            this.rowAssignedClassesTo.Properties.Caption = "Assign Classes To";
            // 
            // rowIsAssigningJournalEntryNumbers
            // 
            this.rowIsAssigningJournalEntryNumbers.Name = "rowIsAssigningJournalEntryNumbers";
            this.rowIsAssigningJournalEntryNumbers.Properties.Caption = "Auto assign Journal Entry #";
            this.rowIsAssigningJournalEntryNumbers.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowClosingDate
            // 
            this.rowClosingDate.Name = "rowClosingDate";
            this.rowClosingDate.Properties.Caption = "Closing Date";
            // 
            // categoryBills
            // 
            this.categoryBills.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowDaysBillsAreDue,
            this.rowIsAutomaticallyUsingDiscounts,
            this.rowDefaultDiscountAccount});
            this.categoryBills.Expanded = false;
            this.categoryBills.Name = "categoryBills";
            this.categoryBills.Properties.Caption = "Bills";
            // 
            // rowDaysBillsAreDue
            // 
            this.rowDaysBillsAreDue.Name = "rowDaysBillsAreDue";
            this.rowDaysBillsAreDue.Properties.Caption = "Days bills are due after receipt";
            // 
            // rowIsAutomaticallyUsingDiscounts
            // 
            this.rowIsAutomaticallyUsingDiscounts.Name = "rowIsAutomaticallyUsingDiscounts";
            this.rowIsAutomaticallyUsingDiscounts.Properties.Caption = "Automatically Use Discounts";
            this.rowIsAutomaticallyUsingDiscounts.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowDefaultDiscountAccount
            // 
            this.rowDefaultDiscountAccount.Name = "rowDefaultDiscountAccount";
            this.rowDefaultDiscountAccount.Properties.Caption = "Default Discount Account";
            // 
            // categoryFinanceCharge
            // 
            this.categoryFinanceCharge.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowAnnualInterestRate,
            this.rowMinFinanceCharge,
            this.rowGracePeriod,
            this.rowFinanceChargeAccount,
            this.rowIsAssessingForOverdueCharges,
            this.rowCalculateChargesFrom,
            this.rowIsMarkedToBePrinted});
            this.categoryFinanceCharge.Expanded = false;
            this.categoryFinanceCharge.Name = "categoryFinanceCharge";
            this.categoryFinanceCharge.Properties.Caption = "Finance Charge";
            // 
            // rowAnnualInterestRate
            // 
            this.rowAnnualInterestRate.Name = "rowAnnualInterestRate";
            this.rowAnnualInterestRate.Properties.Caption = "Annual Interest Rate";
            // 
            // rowMinFinanceCharge
            // 
            this.rowMinFinanceCharge.Name = "rowMinFinanceCharge";
            this.rowMinFinanceCharge.Properties.Caption = "Min Finance Charge";
            // 
            // rowGracePeriod
            // 
            this.rowGracePeriod.Name = "rowGracePeriod";
            this.rowGracePeriod.Properties.Caption = "Grace Period";
            // 
            // rowFinanceChargeAccount
            // 
            this.rowFinanceChargeAccount.Name = "rowFinanceChargeAccount";
            this.rowFinanceChargeAccount.Properties.Caption = "Finance Charge Account";
            // 
            // rowIsAssessingForOverdueCharges
            // 
            this.rowIsAssessingForOverdueCharges.Name = "rowIsAssessingForOverdueCharges";
            this.rowIsAssessingForOverdueCharges.Properties.Caption = "Assess on overdue charges";
            this.rowIsAssessingForOverdueCharges.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowCalculateChargesFrom
            // 
            this.rowCalculateChargesFrom.Name = "rowCalculateChargesFrom";
            this.rowCalculateChargesFrom.Properties.Caption = "Calc Charges From";
            this.rowCalculateChargesFrom.Properties.RowEdit = this.txtText;
            // 
            // rowIsMarkedToBePrinted
            // 
            this.rowIsMarkedToBePrinted.Name = "rowIsMarkedToBePrinted";
            this.rowIsMarkedToBePrinted.Properties.Caption = "Mark Finance Charge To Be Printed";
            this.rowIsMarkedToBePrinted.Properties.RowEdit = this.cbCheckBox;
            // 
            // categoryRowInventory
            // 
            this.categoryRowInventory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowIsUsingInventory,
            this.categoryRowAdvancedInventory,
            this.rowEnhancedInventoryReceivingEnabled});
            this.categoryRowInventory.Expanded = false;
            this.categoryRowInventory.Height = 15;
            this.categoryRowInventory.Name = "categoryRowInventory";
            this.categoryRowInventory.Properties.Caption = "Items & Inventory";
            // 
            // rowIsUsingInventory
            // 
            this.rowIsUsingInventory.Name = "rowIsUsingInventory";
            this.rowIsUsingInventory.Properties.Caption = "Inventory and purchase orders active";
            this.rowIsUsingInventory.Properties.RowEdit = this.cbCheckBox;
            // 
            // categoryRowAdvancedInventory
            // 
            this.categoryRowAdvancedInventory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowIsMultiLocationInventoryAvailable,
            this.rowIsMultiLocationEnabled,
            this.rowRSBEnabled,
            this.rowIsTrackingSerialNumber,
            this.rowIsTrackingLotNumber,
            this.rowIsTrackingOnSalesTransactionsEnabled,
            this.rowIsTrackingOnPurchaseTransactionsEnabled,
            this.rowIsTrackingOnInventoryAdjustmentEnabled,
            this.rowIsTrackingOnBuildAssemblyEnabled,
            this.rowFIFOEnabled,
            this.rowFIFOEffectiveDate,
            this.rowBarcode});
            this.categoryRowAdvancedInventory.Expanded = false;
            this.categoryRowAdvancedInventory.Name = "categoryRowAdvancedInventory";
            this.categoryRowAdvancedInventory.Properties.Caption = "Advanced Inventory";
            // 
            // rowIsMultiLocationInventoryAvailable
            // 
            this.rowIsMultiLocationInventoryAvailable.Name = "rowIsMultiLocationInventoryAvailable";
            this.rowIsMultiLocationInventoryAvailable.Properties.Caption = "Multiple Inventory Locations Available";
            this.rowIsMultiLocationInventoryAvailable.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsMultiLocationEnabled
            // 
            this.rowIsMultiLocationEnabled.Name = "rowIsMultiLocationEnabled";
            this.rowIsMultiLocationEnabled.Properties.Caption = "Multiple Inventory Sites Enabled";
            this.rowIsMultiLocationEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowRSBEnabled
            // 
            this.rowRSBEnabled.Name = "rowRSBEnabled";
            this.rowRSBEnabled.Properties.Caption = "Track Bin Locations within Inventory Sites";
            // 
            // rowIsTrackingSerialNumber
            // 
            this.rowIsTrackingSerialNumber.Name = "rowIsTrackingSerialNumber";
            this.rowIsTrackingSerialNumber.Properties.Caption = "Serial Numbers enabled";
            this.rowIsTrackingSerialNumber.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsTrackingLotNumber
            // 
            this.rowIsTrackingLotNumber.Name = "rowIsTrackingLotNumber";
            this.rowIsTrackingLotNumber.Properties.Caption = "Lot Numbers enabled";
            this.rowIsTrackingLotNumber.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsTrackingOnSalesTransactionsEnabled
            // 
            this.rowIsTrackingOnSalesTransactionsEnabled.Name = "rowIsTrackingOnSalesTransactionsEnabled";
            this.rowIsTrackingOnSalesTransactionsEnabled.Properties.Caption = "Track on Sales Transactions";
            this.rowIsTrackingOnSalesTransactionsEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsTrackingOnPurchaseTransactionsEnabled
            // 
            this.rowIsTrackingOnPurchaseTransactionsEnabled.Name = "rowIsTrackingOnPurchaseTransactionsEnabled";
            this.rowIsTrackingOnPurchaseTransactionsEnabled.Properties.Caption = "Track on Purchase Transactions";
            this.rowIsTrackingOnPurchaseTransactionsEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsTrackingOnInventoryAdjustmentEnabled
            // 
            this.rowIsTrackingOnInventoryAdjustmentEnabled.Name = "rowIsTrackingOnInventoryAdjustmentEnabled";
            this.rowIsTrackingOnInventoryAdjustmentEnabled.Properties.Caption = "Track on Inventory Adjustment";
            this.rowIsTrackingOnInventoryAdjustmentEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsTrackingOnBuildAssemblyEnabled
            // 
            this.rowIsTrackingOnBuildAssemblyEnabled.Name = "rowIsTrackingOnBuildAssemblyEnabled";
            this.rowIsTrackingOnBuildAssemblyEnabled.Properties.Caption = "Track on Build Assembly";
            this.rowIsTrackingOnBuildAssemblyEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowFIFOEnabled
            // 
            this.rowFIFOEnabled.Name = "rowFIFOEnabled";
            this.rowFIFOEnabled.Properties.Caption = "FIFO enabled";
            this.rowFIFOEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowFIFOEffectiveDate
            // 
            this.rowFIFOEffectiveDate.Name = "rowFIFOEffectiveDate";
            this.rowFIFOEffectiveDate.Properties.Caption = "FIFO Starting Date";
            this.rowFIFOEffectiveDate.Properties.RowEdit = this.txtText;
            // 
            // rowBarcode
            // 
            this.rowBarcode.Name = "rowBarcode";
            this.rowBarcode.Properties.Caption = "Barcode scanning enabled";
            // 
            // rowEnhancedInventoryReceivingEnabled
            // 
            this.rowEnhancedInventoryReceivingEnabled.Name = "rowEnhancedInventoryReceivingEnabled";
            this.rowEnhancedInventoryReceivingEnabled.Properties.Caption = "Enhanced Inventory Receiving enabled";
            this.rowEnhancedInventoryReceivingEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // categoryEstimates
            // 
            this.categoryEstimates.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowIsUsingEstimates,
            this.rowIsUsingProgressInvoicing,
            this.rowIsPrintingItemsWithZeroAmounts});
            this.categoryEstimates.Expanded = false;
            this.categoryEstimates.Name = "categoryEstimates";
            this.categoryEstimates.Properties.Caption = "Jobs & Estimates";
            // 
            // rowIsUsingEstimates
            // 
            this.rowIsUsingEstimates.Name = "rowIsUsingEstimates";
            this.rowIsUsingEstimates.Properties.Caption = "Use Estimates";
            this.rowIsUsingEstimates.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsUsingProgressInvoicing
            // 
            this.rowIsUsingProgressInvoicing.Name = "rowIsUsingProgressInvoicing";
            this.rowIsUsingProgressInvoicing.Properties.Caption = "Use Progress Invoicing";
            this.rowIsUsingProgressInvoicing.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsPrintingItemsWithZeroAmounts
            // 
            this.rowIsPrintingItemsWithZeroAmounts.Name = "rowIsPrintingItemsWithZeroAmounts";
            this.rowIsPrintingItemsWithZeroAmounts.Properties.Caption = "Don\'t Print Items with Zero Amount";
            this.rowIsPrintingItemsWithZeroAmounts.Properties.RowEdit = this.cbCheckBox;
            // 
            // categoryMultipleCurrency
            // 
            this.categoryMultipleCurrency.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowIsMultiCurrencyOn,
            this.rowHomeCurrency});
            this.categoryMultipleCurrency.Expanded = false;
            this.categoryMultipleCurrency.Name = "categoryMultipleCurrency";
            this.categoryMultipleCurrency.Properties.Caption = "Multiple Currencies";
            // 
            // rowIsMultiCurrencyOn
            // 
            this.rowIsMultiCurrencyOn.Name = "rowIsMultiCurrencyOn";
            this.rowIsMultiCurrencyOn.Properties.Caption = "Tracking Multiple Currencies";
            this.rowIsMultiCurrencyOn.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowHomeCurrency
            // 
            this.rowHomeCurrency.Name = "rowHomeCurrency";
            this.rowHomeCurrency.Properties.Caption = "Home Currency";
            // 
            // categoryPayments
            // 
            this.categoryPayments.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowIsAutoApplyingPayments});
            this.categoryPayments.Expanded = false;
            this.categoryPayments.Name = "categoryPayments";
            this.categoryPayments.Properties.Caption = "Payments";
            // 
            // rowIsAutoApplyingPayments
            // 
            this.rowIsAutoApplyingPayments.Name = "rowIsAutoApplyingPayments";
            this.rowIsAutoApplyingPayments.Properties.Caption = "Auto Apply Payments";
            this.rowIsAutoApplyingPayments.Properties.RowEdit = this.cbCheckBox;
            // 
            // categoryReports
            // 
            this.categoryReports.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowSummaryReportBasis,
            this.rowAgingReportBasis});
            this.categoryReports.Expanded = false;
            this.categoryReports.Name = "categoryReports";
            this.categoryReports.Properties.Caption = "Reports & Graphs";
            // 
            // rowSummaryReportBasis
            // 
            this.rowSummaryReportBasis.Name = "rowSummaryReportBasis";
            this.rowSummaryReportBasis.Properties.Caption = "Summary Report Basis";
            this.rowSummaryReportBasis.Properties.RowEdit = this.txtText;
            // 
            // rowAgingReportBasis
            // 
            this.rowAgingReportBasis.Name = "rowAgingReportBasis";
            this.rowAgingReportBasis.Properties.Caption = "Aging Report Basis";
            this.rowAgingReportBasis.Properties.RowEdit = this.txtText;
            // 
            // categorySales
            // 
            this.categorySales.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowDefaultShipMethod,
            this.rowDefaultFOB,
            this.rowIsUsingPriceLevels,
            this.rowIsRoundingSalesPriceUp});
            this.categorySales.Expanded = false;
            this.categorySales.Name = "categorySales";
            this.categorySales.Properties.Caption = "Sales & Customers";
            // 
            // rowDefaultShipMethod
            // 
            this.rowDefaultShipMethod.Name = "rowDefaultShipMethod";
            this.rowDefaultShipMethod.Properties.Caption = "Usual Shipping Method";
            // 
            // rowDefaultFOB
            // 
            this.rowDefaultFOB.Name = "rowDefaultFOB";
            this.rowDefaultFOB.Properties.Caption = "Usual FOB";
            // 
            // rowIsUsingPriceLevels
            // 
            this.rowIsUsingPriceLevels.Name = "rowIsUsingPriceLevels";
            this.rowIsUsingPriceLevels.Properties.Caption = "Use Price Levels";
            this.rowIsUsingPriceLevels.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowIsRoundingSalesPriceUp
            // 
            this.rowIsRoundingSalesPriceUp.Name = "rowIsRoundingSalesPriceUp";
            this.rowIsRoundingSalesPriceUp.Properties.Caption = "Rounding Sales Price Up";
            this.rowIsRoundingSalesPriceUp.Properties.RowEdit = this.cbCheckBox;
            // 
            // categorySalesTax
            // 
            this.categorySalesTax.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowSalesTaxEnabled,
            this.rowDefaultItemSalesTaxRef,
            this.rowDefaultTaxableSalsTaxCodeRef,
            this.rowDefaultNonTaxableSalesTaxCodeRef,
            this.rowPaySalesTax});
            this.categorySalesTax.Expanded = false;
            this.categorySalesTax.Name = "categorySalesTax";
            this.categorySalesTax.Properties.Caption = "Sales Tax";
            // 
            // rowSalesTaxEnabled
            // 
            this.rowSalesTaxEnabled.Name = "rowSalesTaxEnabled";
            this.rowSalesTaxEnabled.Properties.Caption = "Do you charge sales tax?";
            this.rowSalesTaxEnabled.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowDefaultItemSalesTaxRef
            // 
            this.rowDefaultItemSalesTaxRef.Name = "rowDefaultItemSalesTaxRef";
            this.rowDefaultItemSalesTaxRef.Properties.Caption = "Most Common Sales Tax Item";
            this.rowDefaultItemSalesTaxRef.Properties.RowEdit = this.txtText;
            // 
            // rowDefaultTaxableSalsTaxCodeRef
            // 
            this.rowDefaultTaxableSalsTaxCodeRef.Name = "rowDefaultTaxableSalsTaxCodeRef";
            this.rowDefaultTaxableSalsTaxCodeRef.Properties.Caption = "Taxable item code";
            this.rowDefaultTaxableSalsTaxCodeRef.Properties.RowEdit = this.txtText;
            // 
            // rowDefaultNonTaxableSalesTaxCodeRef
            // 
            this.rowDefaultNonTaxableSalesTaxCodeRef.Name = "rowDefaultNonTaxableSalesTaxCodeRef";
            this.rowDefaultNonTaxableSalesTaxCodeRef.Properties.Caption = "Non-taxable item code";
            this.rowDefaultNonTaxableSalesTaxCodeRef.Properties.RowEdit = this.txtText;
            // 
            // rowPaySalesTax
            // 
            this.rowPaySalesTax.Name = "rowPaySalesTax";
            this.rowPaySalesTax.Properties.Caption = "When do you pay sales tax";
            this.rowPaySalesTax.Properties.RowEdit = this.txtText;
            // 
            // categoryTimeExpenses
            // 
            this.categoryTimeExpenses.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowFirstDayOfWeek,
            this.rowIsTrackingReimbursedExpensesAsIincome,
            this.rowDefaultMarkup});
            this.categoryTimeExpenses.Expanded = false;
            this.categoryTimeExpenses.Name = "categoryTimeExpenses";
            this.categoryTimeExpenses.Properties.Caption = "Time & Expenses";
            // 
            // rowFirstDayOfWeek
            // 
            this.rowFirstDayOfWeek.Name = "rowFirstDayOfWeek";
            this.rowFirstDayOfWeek.Properties.Caption = "First Day of Work Week";
            // 
            // rowIsTrackingReimbursedExpensesAsIincome
            // 
            this.rowIsTrackingReimbursedExpensesAsIincome.Name = "rowIsTrackingReimbursedExpensesAsIincome";
            this.rowIsTrackingReimbursedExpensesAsIincome.Properties.Caption = "Track Reimbursed Exp as Income";
            this.rowIsTrackingReimbursedExpensesAsIincome.Properties.RowEdit = this.cbCheckBox;
            // 
            // rowDefaultMarkup
            // 
            this.rowDefaultMarkup.Name = "rowDefaultMarkup";
            this.rowDefaultMarkup.Properties.Caption = "Default Markup Percentage";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnPrint.Location = new System.Drawing.Point(248, 337);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(80, 28);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // categoryCustom
            // 
            this.categoryCustom.Expanded = false;
            this.categoryCustom.Name = "categoryCustom";
            this.categoryCustom.Properties.Caption = "Custom Fields";
            // 
            // CCRQAppBaseStatus
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(538, 375);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.vgStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "CCRQAppBaseStatus";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Application Status";
            this.Load += new System.EventHandler(this.CCRQAppBaseStatus_Load);
            this.Controls.SetChildIndex(this.vgStatus, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnPrint, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vgStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRegistration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAutoLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSingleUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMajorVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinorVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMinimumVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupportedVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPersonal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommonPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtText)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
        // -----------------------------------------------------------------------------------------
        #region Form Load and methods
        private void CCRQAppBaseStatus_Load(object sender, System.EventArgs e) 
        {
            // The registration values come from the static DALROTIXInfo.CurrentInfo, not from the
            // parameter passed in.
            rowCompany.Properties.Value = DALROTIXInfo.CurrentInfo.OrganizationName;
            rowUser.Properties.Value = DALROTIXInfo.CurrentInfo.UserName;
            rowRegistration.Properties.Value = DALROTIXInfo.CurrentInfo.SerialName;
            // From here on, localParm and its CurrentSession and Preferences are dereferenced
            // without checks, so all of them must be non-null when the form loads.
            rowCompanyName.Properties.Value = localParm.CurrentSession.CompanyName;
            rowAutoLog.Properties.Value = localParm.CurrentSession.IsAutomaticLogin;
            rowSingleUser.Properties.Value = localParm.CurrentSession.FileModeSingle;
            rowProductName.Properties.Value = localParm.CurrentSession.ProductName;
            rowCountry.Properties.Value = localParm.CurrentSession.CurrentCountry;
            // This is read from the static Session, not from localParm.CurrentSession.
            rowAccess.Properties.Value = DALROTIX.Quick.Session.AllowPersonalDataAccess;
            // The version numbers are turned into strings because these rows use text editors.
            rowMajorVersion.Properties.Value = localParm.CurrentSession.MajorVersion.ToString();
            rowMinorVersion.Properties.Value = localParm.CurrentSession.MinorVersion.ToString();
            rowMinimumVersion.Properties.Value = localParm.CurrentSession.MinimumVersionNo.ToString();
            rowSupportedVersion.Properties.Value = localParm.CurrentSession.SupportedVersionNo.ToString();
            // The local path comes from the static DALROTIXInfo, while the common path comes from
            // the parameter.
            rowLocalPath.Properties.Value = DALROTIXInfo.LocalParmPath;
            // CommonLocation is read from the parameter itself, not from its CurrentSession, so it
            // is the only row value here that needs localParm but not its session.
            rowCommonPath.Properties.Value = localParm.CommonLocation;
            // From here to the end of Load, every value comes from
            // localParm.CurrentSession.Preferences and is copied unchanged, except the FIFO date,
            // which is converted to text.
            rowIsUsingAccountNumber.Properties.Value = localParm.CurrentSession.Preferences.IsUsingAccountNumbers;
            rowIsRequiringAccount.Properties.Value = localParm.CurrentSession.Preferences.IsRequiringAccounts;
            rowIsUsingClassTracking.Properties.Value = localParm.CurrentSession.Preferences.IsUsingClassTracking;
            rowAssignedClassesTo.Properties.Value = localParm.CurrentSession.Preferences.AssignClassesTo;
            rowIsAssigningJournalEntryNumbers.Properties.Value = localParm.CurrentSession.Preferences.IsAssigningJournalEntryNumbers;
            // The closing date is stored unconverted, unlike the FIFO starting date further down,
            // which is reduced to a short date string.
            rowClosingDate.Properties.Value = localParm.CurrentSession.Preferences.ClosingDate;
            rowAnnualInterestRate.Properties.Value = localParm.CurrentSession.Preferences.AnnualInterestRate;
            rowMinFinanceCharge.Properties.Value = localParm.CurrentSession.Preferences.MinFinanceCharge;
            rowGracePeriod.Properties.Value = localParm.CurrentSession.Preferences.GracePeriod;
            rowFinanceChargeAccount.Properties.Value = localParm.CurrentSession.Preferences.FinanceChargeAccountName;
            rowIsAssessingForOverdueCharges.Properties.Value = localParm.CurrentSession.Preferences.IsAssessingForOverdueCharges;
            rowCalculateChargesFrom.Properties.Value = localParm.CurrentSession.Preferences.CalculateChargesFrom;
            rowIsMarkedToBePrinted.Properties.Value = localParm.CurrentSession.Preferences.IsMarkedToBePrinted;

            #region Estimates
            // A row's category comes from the ChildRows lists in InitializeComponent, not from the
            // regions below. For example, price levels are set under "Sales Tax" but appear under
            // Sales & Customers.
            rowIsUsingEstimates.Properties.Value = localParm.CurrentSession.Preferences.IsUsingEstimates;
            rowIsUsingProgressInvoicing.Properties.Value = localParm.CurrentSession.Preferences.IsUsingProgressInvoicing;
            // The row name says printing, but the value is the "don't print" flag, which matches
            // the caption. Checked means zero-amount items are left off.
            rowIsPrintingItemsWithZeroAmounts.Properties.Value = localParm.CurrentSession.Preferences.DontPrintItemsWithZeroAmounts;
            #endregion Estimates

            #region Multiple Currencies
            // The currency flag uses cbCheckBox, while the home currency name has no RowEdit. Both
            // rows appear under Multiple Currencies.
            rowIsMultiCurrencyOn.Properties.Value = localParm.CurrentSession.Preferences.IsMultiCurrencyOn;
            rowHomeCurrency.Properties.Value = localParm.CurrentSession.Preferences.HomeCurrencyName;
            #endregion Multiple Currencies

            #region Inventory
            // Available and enabled are two separate properties. The row named
            // rowIsMultiLocationEnabled reads IsMultiLocationInventoryEnabled and is captioned as
            // inventory sites.
            rowIsMultiLocationInventoryAvailable.Properties.Value = localParm.CurrentSession.Preferences.IsMultiLocationInventoryAvailable;
            rowIsMultiLocationEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsMultiLocationInventoryEnabled;
            // Although it is set in this region, the inventory flag is a direct child of Items &
            // Inventory, above the Advanced Inventory subcategory, not inside it.
            rowIsUsingInventory.Properties.Value = localParm.CurrentSession.Preferences.IsUsingInventory;
            #endregion Inventory

            #region Bills
            rowDaysBillsAreDue.Properties.Value = localParm.CurrentSession.Preferences.DaysBillsAreDue;
            rowIsAutomaticallyUsingDiscounts.Properties.Value = localParm.CurrentSession.Preferences.IsAutomaticallyUsingDiscounts;
            rowDefaultDiscountAccount.Properties.Value = localParm.CurrentSession.Preferences.DefaultDscountAccountName;
            #endregion Bills

            #region Reports
            // Aging and summary basis both use txtText. Summary is listed first in the Reports
            // category even though Aging is set first here, because the display order comes from
            // ChildRows.
            rowAgingReportBasis.Properties.Value = localParm.CurrentSession.Preferences.AgingReportBasis;
            rowSummaryReportBasis.Properties.Value = localParm.CurrentSession.Preferences.SummaryReportBasis;
            // The reimbursed-expenses row belongs to Time & Expenses. It is written again from the
            // same property under Sales & Customers, so the row holds one value either way.
            rowIsTrackingReimbursedExpensesAsIincome.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingReimbursedExpensesAsIncome;
            #endregion Reports

            #region Sales & Customers
            rowDefaultShipMethod.Properties.Value = localParm.CurrentSession.Preferences.DefaultShipMethodName;
            rowDefaultFOB.Properties.Value = localParm.CurrentSession.Preferences.DefaultFOB;
            // Default markup is displayed under Time & Expenses, next to the reimbursed-expenses
            // flag, even though it is set in this region.
            rowDefaultMarkup.Properties.Value = localParm.CurrentSession.Preferences.DefaultMarkup;
            rowIsTrackingReimbursedExpensesAsIincome.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingReimbursedExpensesAsIncome;
            #endregion Sales & Customers

            #region Payments
            rowIsAutoApplyingPayments.Properties.Value = localParm.CurrentSession.Preferences.IsAutoApplyingPayments;
            #endregion Payments

            #region Sales Tax
            // Price levels and rounding both use cbCheckBox and appear under Sales & Customers,
            // after the shipping method and FOB rows.
            rowIsUsingPriceLevels.Properties.Value = localParm.CurrentSession.Preferences.IsUsingPriceLevels;
            rowIsRoundingSalesPriceUp.Properties.Value = localParm.CurrentSession.Preferences.IsRoundingSalesPriceUp;
            // The four sales tax text values share txtText. They appear under Sales Tax in the
            // order item, taxable, non-taxable, pay, not in the order they are set here.
            rowDefaultItemSalesTaxRef.Properties.Value = localParm.CurrentSession.Preferences.DefaultItemSalesTaxName;
            rowPaySalesTax.Properties.Value = localParm.CurrentSession.Preferences.PaySalesTax;
            rowDefaultTaxableSalsTaxCodeRef.Properties.Value = localParm.CurrentSession.Preferences.DefaultTaxableSalesTaxCodeName;
            rowDefaultNonTaxableSalesTaxCodeRef.Properties.Value = localParm.CurrentSession.Preferences.DefaultNonTaxableSalesTaxCodeName;
            #endregion Sales Tax

            #region Time & Expenses
            rowFirstDayOfWeek.Properties.Value = localParm.CurrentSession.Preferences.FirstDayOfWeek;
            #endregion Time & Expenses

            #region Advanced Inventory
            // Enhanced receiving is set with the advanced inventory values but is shown directly
            // under Items & Inventory, after the Advanced Inventory subcategory.
            rowEnhancedInventoryReceivingEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsEnhancedInventoryReceivingEnabled;
            rowIsTrackingSerialNumber.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingSerialNumber;
            rowIsTrackingLotNumber.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingLotNumber;
            rowIsTrackingOnSalesTransactionsEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingOnSalesTransactionsEnabled;
            rowIsTrackingOnPurchaseTransactionsEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingOnPurchaseTransactionsEnabled;
            rowIsTrackingOnInventoryAdjustmentEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingOnInventoryAdjustmentsEnabled;
            rowIsTrackingOnBuildAssemblyEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsTrackingOnBuildAssemblyEnabled;
            rowFIFOEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsFIFOEnabled;
            // The time of day is dropped and the date is formatted with the current culture's
            // short pattern, so this row shows text rather than a DateTime.
            rowFIFOEffectiveDate.Properties.Value = localParm.CurrentSession.Preferences.FIFODate.Date.ToShortDateString();
            // The bin-location and barcode rows have no RowEdit, so unlike the other advanced
            // inventory flags they don't go through cbCheckBox.
            rowRSBEnabled.Properties.Value = localParm.CurrentSession.Preferences.IsRowShelfBinEnabled;
            rowBarcode.Properties.Value = localParm.CurrentSession.Preferences.IsBarcodeEnabled;
            // Sales tax enabled is the first row of the Sales Tax category and uses cbCheckBox.
            rowSalesTaxEnabled.Properties.Value = localParm.CurrentSession.Preferences.SalesTaxEnabled;

            // Custom rows are appended under "Custom Fields" in this order: every item name, then
            // customers, then vendors. An empty list adds nothing. Each call appends, so calling
            // these again would add a second copy of every row.
            CustomRowSetup("Item", DALROTIX.Quick.QuickField.ListItemNames(localParm.CurrentSession));
            CustomRowSetup("Customer", DALROTIX.Quick.QuickField.ListCustomerNames(localParm.CurrentSession));
            CustomRowSetup("Vendor", DALROTIX.Quick.QuickField.ListVendorNames(localParm.CurrentSession));
            #endregion Advanced Inventory
        }

        /// <summary>
        /// Adds one row per name to categoryCustom. The rows get no Name and no RowEdit, so they
        /// can't be looked up the way the designer rows are. They are read-only because the grid's
        /// Editable is off.
        /// </summary>
        private void CustomRowSetup(string typecustom, string[] customlist)
        {
            // customlist must not be null, since Length is read before any row is added.
            for (int i=0;i<customlist.Length;i++)
            {
                // A new row object is created for each name, so each list entry gets its own row
                // even when two names are equal.
                DevExpress.XtraVerticalGrid.Rows.EditorRow cRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
                // Captions are numbered from zero within each list. With two items and one
                // customer the rows read "Item 0", "Item 1", "Customer 0".
                cRow.Properties.Caption = String.Format("{0} {1}", typecustom, i);
                // The name becomes the row's value while the caption holds only the type and
                // index, so the name itself shows in the record column.
                cRow.Properties.Value = customlist[i];
                // A one-element AddRange appends at the end of ChildRows, so the rows keep the
                // order of the list and the Item, Customer, Vendor order of the calls.
                this.categoryCustom.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {cRow});
            }
        }

        /// <summary>
        /// Shows or hides the whole Version category together with its rows. Load still fills those
        /// values either way. Load never touches Visible, so a value set before the form is shown
        /// sticks.
        /// </summary>
        public bool VersionRow
        {
            // There is no backing field: both accessors go straight to categoryRowVers.Visible, so
            // the property always reflects the grid as it is.
            get { return categoryRowVers.Visible; }
            set { categoryRowVers.Visible = value; }
        }

        /// <summary>
        /// Works the same way as VersionRow, for the Session category.
        /// </summary>
        public bool SessionRow
        {
            get { return categoryRowSession.Visible; }
            set { categoryRowSession.Visible = value; }
        }

        /// <summary>
        /// Handles the Print button. It prints nothing itself and only opens the grid's preview
        /// window, from which printing is done.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // Every category except Registration, Paths and Session starts collapsed. Expanding
            // first lets the preview show their rows and not just their captions. The grid stays
            // expanded after the preview closes. Categories hidden through VersionRow or
            // SessionRow stay hidden.
            vgStatus.ExpandAllRows();
            // The preview shows the grid as it is now, including the Custom Fields rows appended
            // at Load and the values already set. Nothing is reloaded for it.
            vgStatus.ShowPrintPreview();
        }
        #endregion
        #region VGrid Custom methods
        private void btnCustom_Click(object sender, System.EventArgs e)
        {
        }
       #endregion
    }
}
