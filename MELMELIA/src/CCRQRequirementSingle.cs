/*
 * Shows what one assembly needs at a given build quantity, and lets the user print that list or
 * build the assembly. The constructor stores the explosion object, quantity, level flag and
 * company parameters, then attaches a grid settings helper to the grid. On Load the explosion walk
 * fills the requirement data and the grid is rebound to it. The summed shortage then decides
 * whether Build stays enabled. Build hands the work to a build object and shows a result window.
 * Print copies either the whole requirement data or only the grid's filtered rows into a report
 * dialog.
 */
using DALROTIX;
using DALROTIX.Quick;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DALROTIX
{
    /// <summary>
    /// Requirements form
    /// </summary>
    public class CCRQRequirementSingle : DALROTIX.BaseIIForm
    {
        //***********************************************************************
        private MELMELIAExplosion assy;
        /// <summary>
        /// Defaults to 1.0, but the constructor always overwrites it. Load rejects zero or negative
        /// values before any walk, and the same value is passed to the build.
        /// </summary>
        private double buildQuantity = 1.0;
        /// <summary>
        /// True walks every level of the assembly, false only one level. It picks the window title
        /// and is passed to both AssyWalk and the build.
        /// </summary>
        private bool fullLevel = true;
        /// <summary>
        /// Created in the constructor from the form name, the application parameters and
        /// gridRequire, then handed to SetParmlet.
        /// </summary>
        private DALROTIX.ParmletGridAdv settingWindow;
        /// <summary>
        /// Supplies the session for the build check and the build, the application parameters, and
        /// the report note.
        /// </summary>
        private Quick.MELMELIAParmCommon companyParm;
        private DevExpress.XtraGrid.GridControl gridRequire;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRequire;
        /// <summary>
        /// Empty dataset bound to the grid at design time. Load replaces the grid's source with
        /// assy.MasterData, and the report never reads this dataset.
        /// </summary>
        private Requirement dsRequirement;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtAssembly;
        private DevExpress.XtraEditors.TextEdit txtQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colItemID;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailable;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colLowLevel;
        private DevExpress.XtraEditors.SimpleButton btnBuild;
        private DevExpress.XtraGrid.Columns.GridColumn colShortage;
        private DevExpress.XtraEditors.SimpleButton btnReport;
        private DevExpress.XtraGrid.Columns.GridColumn colOriginalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAverageCost;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPreferredVendor;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCost;
        private DevExpress.XtraGrid.Columns.GridColumn colReorderBuildPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colPurchaseDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnSO;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantityOnPO;
        private DevExpress.XtraGrid.Columns.GridColumn colManPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption001;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption002;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption003;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption004;
        private DevExpress.XtraGrid.Columns.GridColumn colItemOption005;
        private DevExpress.XtraGrid.Columns.GridColumn colNetBuy;
        private DevExpress.XtraGrid.Columns.GridColumn colBuild;

        //***********************************************************************
        /// <summary>
        /// Build the requirements form, inherits Assembly Explosion data
        /// </summary>
        public CCRQRequirementSingle(MELMELIAExplosion inItem, double inQuantity, bool inFull, DALROTIX.Quick.MELMELIAParmCommon inParm, string inHelp)
            : base(inHelp)
        {
            InitializeComponent();
            // The inputs are stored without checks. A non-positive quantity is caught later, in
            // Load.
            buildQuantity = inQuantity;
            assy = inItem;
            companyParm = inParm;
            // This needs gridRequire, so it must come after InitializeComponent.
            settingWindow = new ParmletGridAdv("CCRQRequirementSingle", companyParm.ApplicationParm, gridRequire, this);
            fullLevel = inFull;
            // The title is set after InitializeComponent, because InitializeComponent assigns its
            // own Text and would overwrite an earlier value.
            if (fullLevel)
                this.Text = "Requirements: full level";
            else
                this.Text = "Requirements: single level";
            // This must follow the construction of settingWindow.
            SetParmlet(settingWindow);
            base.EnableActivity = true;
            InfoMessage = new string[] {
                "This form displays the requirements for the selected assembly.",
                " You can print the requirements report, and you can build the",
                " assembly. If the BUILD button is not available then you have ",
                " a shortage and the assembly cannot be built."};

        }
        //***********************************************************************
        /// <summary>
        /// Perform dispose and clean up work on forms allocation
        /// </summary>
        /// <param name="disposing">Clean up if program terminates</param>
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases components. InitializeComponent never assigns
            // components, so the null check keeps this from dereferencing null. The base form
            // disposes its own parts in either case.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        //***********************************************************************
        private void InitializeComponent()
        {
            gridRequire = new DevExpress.XtraGrid.GridControl();
            dsRequirement = new Requirement();
            gridViewRequire = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLowLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShortage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuild = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOriginalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAverageCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPreferredVendor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReorderBuildPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnSO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQuantityOnPO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemOption005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetBuy = new DevExpress.XtraGrid.Columns.GridColumn();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txtAssembly = new DevExpress.XtraEditors.TextEdit();
            txtQuantity = new DevExpress.XtraEditors.TextEdit();
            btnBuild = new DevExpress.XtraEditors.SimpleButton();
            btnReport = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)this.BaseFormBarManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRequire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRequirement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRequire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssembly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuantity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // gridRequire
            // 
            this.gridRequire.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridRequire.DataSource = this.dsRequirement.RequiredData;
            // 
            // gridRequire.EmbeddedNavigator
            // 
            this.gridRequire.EmbeddedNavigator.Name = "";
            this.gridRequire.Location = new System.Drawing.Point(0, 87);
            this.gridRequire.MainView = this.gridViewRequire;
            this.gridRequire.Name = "gridRequire";
            this.gridRequire.Size = new System.Drawing.Size(392, 201);
            this.gridRequire.TabIndex = 4;
            this.gridRequire.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRequire});
            // 
            // dsRequirement
            // 
            this.dsRequirement.DataSetName = "Requirement";
            this.dsRequirement.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsRequirement.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // gridViewRequire
            // 
            this.gridViewRequire.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemID,
            this.colQuantity,
            this.colDescription,
            this.colAvailable,
            this.colType,
            this.colLowLevel,
            this.colShortage,
            this.colBuild,
            this.colOriginalQty,
            this.colAverageCost,
            this.colSalesPrice,
            this.colPreferredVendor,
            this.colItemCost,
            this.colReorderBuildPoint,
            this.colPurchaseDescription,
            this.colQuantityOnSO,
            this.colQuantityOnPO,
            this.colManPartNumber,
            this.colIsActive,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005,
            this.colNetBuy});
            this.gridViewRequire.GridControl = this.gridRequire;
            this.gridViewRequire.Name = "gridViewRequire";
            this.gridViewRequire.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewRequire.OptionsBehavior.Editable = false;
            this.gridViewRequire.OptionsPrint.PrintDetails = true;
            // 
            // colItemID
            // 
            this.colItemID.Caption = "ItemID";
            this.colItemID.FieldName = "ItemID";
            this.colItemID.Name = "colItemID";
            this.colItemID.OptionsColumn.AllowEdit = false;
            this.colItemID.OptionsColumn.ReadOnly = true;
            this.colItemID.Visible = true;
            this.colItemID.VisibleIndex = 0;
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Quantity";
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.OptionsColumn.AllowEdit = false;
            this.colQuantity.OptionsColumn.ReadOnly = true;
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 1;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            // 
            // colAvailable
            // 
            this.colAvailable.Caption = "Available";
            this.colAvailable.FieldName = "Available";
            this.colAvailable.Name = "colAvailable";
            this.colAvailable.OptionsColumn.AllowEdit = false;
            this.colAvailable.OptionsColumn.ReadOnly = true;
            this.colAvailable.Visible = true;
            this.colAvailable.VisibleIndex = 3;
            // 
            // colType
            // 
            this.colType.Caption = "Type";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.OptionsColumn.ReadOnly = true;
            this.colType.Visible = true;
            this.colType.VisibleIndex = 4;
            // 
            // colLowLevel
            // 
            this.colLowLevel.Caption = "LowLevel";
            this.colLowLevel.FieldName = "LowLevel";
            this.colLowLevel.Name = "colLowLevel";
            this.colLowLevel.OptionsColumn.AllowEdit = false;
            this.colLowLevel.OptionsColumn.ReadOnly = true;
            // 
            // colShortage
            // 
            this.colShortage.Caption = "Shortage";
            this.colShortage.FieldName = "Shortage";
            this.colShortage.Name = "colShortage";
            this.colShortage.OptionsColumn.AllowEdit = false;
            this.colShortage.OptionsColumn.ReadOnly = true;
            this.colShortage.Visible = true;
            this.colShortage.VisibleIndex = 5;
            // 
            // colBuild
            // 
            this.colBuild.Caption = "Build";
            this.colBuild.FieldName = "Build";
            this.colBuild.Name = "colBuild";
            this.colBuild.Visible = true;
            this.colBuild.VisibleIndex = 6;
            // 
            // colOriginalQty
            // 
            this.colOriginalQty.Caption = "OriginalQty";
            this.colOriginalQty.FieldName = "OriginalQty";
            this.colOriginalQty.Name = "colOriginalQty";
            // 
            // colAverageCost
            // 
            this.colAverageCost.Caption = "AverageCost";
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "SalesPrice";
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.Caption = "PreferredVendor";
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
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
            // colPurchaseDescription
            // 
            this.colPurchaseDescription.Caption = "PurchaseDescription";
            this.colPurchaseDescription.FieldName = "PurchaseDescription";
            this.colPurchaseDescription.Name = "colPurchaseDescription";
            // 
            // colQuantityOnSO
            // 
            this.colQuantityOnSO.Caption = "QuantityOnSO";
            this.colQuantityOnSO.FieldName = "QuantityOnSO";
            this.colQuantityOnSO.Name = "colQuantityOnSO";
            // 
            // colQuantityOnPO
            // 
            this.colQuantityOnPO.Caption = "QuantityOnPO";
            this.colQuantityOnPO.FieldName = "QuantityOnPO";
            this.colQuantityOnPO.Name = "colQuantityOnPO";
            // 
            // colManPartNumber
            // 
            this.colManPartNumber.Caption = "ManPartNumber";
            this.colManPartNumber.FieldName = "ManPartNumber";
            this.colManPartNumber.Name = "colManPartNumber";
            // 
            // colIsActive
            // 
            this.colIsActive.Caption = "IsActive";
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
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
            // colNetBuy
            // 
            this.colNetBuy.Caption = "Net Buy";
            this.colNetBuy.Name = "colNetBuy";
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(5, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(73, 20);
            label1.TabIndex = 5;
            label1.Text = "Assembly:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(5, 32);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(73, 20);
            label2.TabIndex = 6;
            label2.Text = "Qty Required:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAssembly
            // 
            txtAssembly.EditValue = "";
            txtAssembly.Location = new System.Drawing.Point(64, 12);
            txtAssembly.Name = "txtAssembly";
            txtAssembly.Properties.ReadOnly = true;
            txtAssembly.Size = new System.Drawing.Size(266, 20);
            txtAssembly.TabIndex = 7;
            // 
            // txtQuantity
            // 
            txtQuantity.EditValue = "";
            txtQuantity.Location = new System.Drawing.Point(64, 33);
            txtQuantity.Name = "txtQuantity";
            txtQuantity.Properties.ReadOnly = true;
            txtQuantity.Size = new System.Drawing.Size(100, 20);
            txtQuantity.TabIndex = 8;
            // 
            // btnBuild
            // 
            btnBuild.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnBuild.Location = new System.Drawing.Point(67, 61);
            btnBuild.Name = "btnBuild";
            btnBuild.Size = new System.Drawing.Size(62, 20);
            btnBuild.TabIndex = 11;
            btnBuild.Text = "Build";
            btnBuild.ToolTip = "Build the quantity shown, if possible";
            btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // btnReport
            // 
            btnReport.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnReport.Location = new System.Drawing.Point(220, 61);
            btnReport.Name = "btnReport";
            btnReport.Size = new System.Drawing.Size(62, 20);
            btnReport.TabIndex = 12;
            btnReport.Text = "Print";
            btnReport.ToolTip = "Print the full featured requirement list";
            btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // CCRQRequirementSingle
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(392, 312);
            this.Controls.Add(btnReport);
            this.Controls.Add(this.gridRequire);
            this.Controls.Add(btnBuild);
            this.Controls.Add(txtQuantity);
            this.Controls.Add(txtAssembly);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.helpBaseForm.SetShowHelp(this, true);
            this.Name = "CCRQRequirementSingle";
            this.Text = "Single Assembly Requirements";
            this.Load += new System.EventHandler(this.CCRQRequirement_Load);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(txtAssembly, 0);
            this.Controls.SetChildIndex(txtQuantity, 0);
            this.Controls.SetChildIndex(btnBuild, 0);
            this.Controls.SetChildIndex(this.gridRequire, 0);
            this.Controls.SetChildIndex(btnReport, 0);
            ((System.ComponentModel.ISupportInitialize)this.BaseFormBarManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRequire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRequirement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewRequire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtAssembly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtQuantity.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        //***********************************************************************
        private void CCRQRequirement_Load(object sender, System.EventArgs e)
        {
            // Passed by ref to AssyWalk, which may change it. This method does not read it again.
            bool startup = true;
            try
            {
                // The wait shown here is closed by the finally block on every path out, including
                // both early returns.
                base.StatusMainWait("Preparing Requirements...");
                // A session that cannot build disables Build here. The shortage test below can
                // also disable it, and neither check ever re-enables it.
                if (!DALROTIX.Quick.BuildAssembly.CanBuild(companyParm.ApplicationParm.CurrentSession))
                    btnBuild.Enabled = false;
                // A non-positive quantity stops before the walk. The grid stays on the empty
                // designer dataset, and the finally block still closes the status wait.
                if (buildQuantity <= 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Quantity must be greater than zero");
                    return;
                }
                // The header boxes are filled only after the quantity passes the check, so a
                // rejected quantity leaves them blank, as the designer set them.
                txtAssembly.Text = assy.FullName;
                txtQuantity.Text = buildQuantity.ToString();
                // A new calculation object is created for this walk and is not kept after Load
                // returns.
                DALROTIXAssy calculate = new DALROTIXAssy();
                // AssyWalk fills assy.MasterData for buildQuantity, at all levels or one level
                // depending on fullLevel.
                assy.AssyWalk(true, buildQuantity, fullLevel, calculate, ref startup);
                // The grid is rebound to the walked data, replacing the empty dsRequirement bound
                // in InitializeComponent.
                this.gridRequire.DataSource = assy.MasterData.RequiredData;
                // Starts at zero, so an empty requirement table sums to zero and leaves Build as
                // the session check set it.
                double shortageWork = 0;
                foreach (Requirement.RequiredDataRow row in assy.MasterData.RequiredData)
                {
                    shortageWork += row.Shortage;
                }
                // Shortage values from every row are summed, and Build is disabled only when the
                // total is below zero. For example, rows of -3, 0 and 0 give -3, so the build is
                // blocked.
                if (shortageWork < 0) // We have a shortage when shortage is less than 0
                {
                    StatusMessage("Shortage, cannot build this assembly");
                    btnBuild.Enabled = false;
                }
            }
            catch (System.Exception error)
            {
                // The error dialog is disposed as soon as it closes. The grid keeps whichever
                // source it had when the exception was thrown, which is either the designer
                // dataset or the walked data.
                using (DALROTIXError display = new DALROTIXError(error, "")) 
                    display.ShowDialog();
                // The finally block still runs StatusMainClose on this early return.
                return;
            }
            finally
            {
                base.StatusMainClose();
            }
        }
        //***********************************************************************
        private void btnBuild_Click(object sender, System.EventArgs e)
        {
            // Filled by Build with its message, and read only when Build returns false.
            string internalResult;
            DALROTIXResult result = new DALROTIXResult("Build Results", "CCRQRequirementBuild", companyParm.ApplicationParm);
            // The builder is given the same result object that is shown after the build.
            MELMELIABuild assemblyBuild = new MELMELIABuild(companyParm, assy, result);
            // On failure the warning shows internalResult. Either way the result window is shown
            // and this form closes.
            if (!assemblyBuild.Build(this, fullLevel, buildQuantity, DateTime.Today, "", "", false, null, null, out internalResult))
            {
                DALROTIXError.Warning("Build error: " + internalResult);
            }
            // The result window is shown after a failed build too, so its posted entries can be
            // read.
            result.Show();
            // The form closes whether or not the build succeeded, so another attempt means opening
            // the requirements again.
            this.Close();
        }
        //***********************************************************************
        private bool buildAssembly(DALROTIX.Quick.Assembly buildAssy, DALROTIXResult resultRep, string assyName, double quantity, System.Collections.SortedList listBuilt)
        {
            // Returns false when the assembly is not found, the build fails or anything throws. A
            // found assembly with quantity zero or less returns true with nothing built or posted.
            bool continueProcess = true;
            // Both are set by the build call. status appears in the success message and in both
            // failure messages.
            string status, buildResult;
            string progress = string.Format("Build Assembly for: {0} qty {1}", assy.FullName, quantity);
            string use;
            try
            {
                // The lookup is an exact-match filter on assyName, and buildAssy is then passed to
                // the build call.
                if (buildAssy.Find(new DALROTIX.Quick.Filter(DALROTIX.Quick.enFilterType.Equal, assyName)))
                {
                    // A non-positive quantity is skipped without a message and keeps
                    // continueProcess true.
                    if (quantity > 0)
                    {
                        // A new build object on the current session is created for each call.
                        DALROTIX.Quick.BuildAssembly buildObject = new DALROTIX.Quick.BuildAssembly(companyParm.CurrentSession);
                        // The build is dated DateTime.Today, so each call posts with the local
                        // date at the time it runs.
                        if (buildObject.Build(buildAssy, quantity, DateTime.Today, false, "", "", out status, out buildResult))
                        {
                            base.StatusMessage("Building " + assyName);
                            // listBuilt is keyed by assembly name. A name already present makes
                            // SortedList.Add throw, and the catch then reports failure even though
                            // Build has returned true.
                            listBuilt.Add(assyName, buildResult);
                            use = string.Format("{0}: job {1}", progress, status);
                            // A successful build is posted as Alert, logged and displayed. For
                            // example, quantity 2 gives a message that starts "Build Assembly
                            // for:", followed by the explosion's full name, then "qty 2: job",
                            // then status.
                            resultRep.Post(ENLogRequest.LogAndDisplay, assyName, enResultStatus.Alert, use);
                        }
                        else
                        { // Error on build
                            // Clearing continueProcess signals the caller to stop. The warning and
                            // the posted Fail entry both carry status.
                            continueProcess = false;
                            DALROTIXError.Warning("Build failed: " + status);
                            use = string.Format("Build Failed, QuickBooks will not issue. Quantity = {0}. {1}", quantity, status);
                            resultRep.Post(ENLogRequest.LogAndDisplay, assyName, enResultStatus.Fail, use);
                        }
                    }
                }
                else
                {
                    // A missing assembly also clears continueProcess, so it counts as a failure
                    // for the caller.
                    continueProcess = false;
                    DALROTIXError.Warning("Cannot find assembly " + assyName);
                    // A missing assembly is only logged, while a failed build is logged and
                    // displayed.
                    resultRep.Post(ENLogRequest.Log, assyName, enResultStatus.Fail, "Cannot find assembly");
                }
            }
            catch (System.Exception error)
            {
                // Any exception in the try block lands here, including one thrown by a Post call.
                // The error dialog is shown first, and then an Exception entry is logged but not
                // displayed.
                string textOut = "Cannot build " + assyName;
                continueProcess = false;
                DALROTIXError display = new DALROTIXError(textOut, error, helpBaseForm.HelpNamespace);
                display.ShowDialog();
                resultRep.Post(ENLogRequest.Log, assyName, enResultStatus.Exception, textOut);
            }
            return continueProcess;
        }
        //***********************************************************************
        private void btnReport_Click(object sender, EventArgs e)
        {
            // This empty Requirement is filled only when a grid filter is active.
            Requirement reportMasterData = new Requirement();
            // With no filter, or with the filter switched off, the report uses assy.MasterData
            // itself, and the Requirement created above goes unused.
            if ((gridViewRequire.ActiveFilter.IsEmpty) || (!gridViewRequire.ActiveFilterEnabled))
            {
                reportMasterData = assy.MasterData;
            }
            else
            {
                // MasterData rows are copied in full, and only RequiredData is narrowed by the
                // grid filter. ImportRow copies each row, because a DataRow can belong to only one
                // table.
                foreach (DataRow row in assy.MasterData.MasterData.Rows)
                    reportMasterData.MasterData.ImportRow(row);
                // The rows left visible by the grid's filter are taken from the view, so the
                // report holds the rows that the filter selects.
                Requirement.RequiredDataRow[] filter = new Requirement.RequiredDataRow[gridViewRequire.DataRowCount];
                // DataRowCount counts only the rows that pass the filter. For example, 10 rows
                // with a filter keeping 3 give handles 0, 1 and 2, read in the view's current
                // order.
                for (int i = 0; i < filter.Length; i++)
                    filter[i] = (Requirement.RequiredDataRow)gridViewRequire.GetDataRow(i);
                foreach (DataRow row in filter)
                    reportMasterData.RequiredData.ImportRow(row);
            }

            // The report object is created here and handed to the report definition, which pairs
            // it with the requirements prefix and report name.
            rptRequirements rpt = new rptRequirements();
            DALROTIXReportExpress reportDefinition = new DALROTIXReportExpress(MELMELIAParmCommon.PrefixRequirements, MELMELIAParmCommon.RepNameRequirements, companyParm, rpt); 
            // The edit dialog receives the Expression print mode and the chosen dataset. The using
            // block disposes it after the modal dialog closes.
            using (DALROTIXReportExpressEdit reportGo = new DALROTIXReportExpressEdit(MELMELIAParmCommon.PrefixRequirements,
                        enReportPrint.Expression, reportMasterData, companyParm, reportDefinition))
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // ReportNote is the only parameter passed to the report.
                parameters.Add("ReportNote", companyParm.ReportNote);
                // Parameters are set before ShowDialog, because the dialog is modal and nothing
                // here runs again until it closes.
                reportGo.SetParameters(parameters);
                reportGo.ShowDialog();
            }
        }
    }
}
