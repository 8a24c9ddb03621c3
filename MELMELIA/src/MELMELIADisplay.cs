/*
 * Shows an assembly's bill of materials as a tree and offers two ways to print it. The constructor
 * builds the controls and wraps the assembly and the form's dataset in an Explosion. It also
 * stores the explosion depth and the company parameters, and registers a parmlet for the tree
 * list. On Load, the explosion fills the dataset that the tree is bound to, and the tree is then
 * expanded. Quick Print previews the tree itself, while Print hands the same dataset to a report
 * editor dialog; both read ReportNote and YieldNote only when clicked, so setting them any time
 * before a click is enough.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Registrator;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraPrinting;
using DevExpress.Utils;

namespace DALROTIX
{
    /// <summary>
    /// Main window for displaying an assembly's bill of materials.
    /// </summary>
    public class MELMELIADisplay : BaseIIForm
    {
        private Explosion ShowAssembly;     //  The assembly to show the BOM for.
        private bool fullLevel;        //  True if we should do the full level explosion.
        private Quick.MELMELIAParmCommon companyParm;   //  Local copy of company parameter.
        private ParmletTreeList settingWindow;  //  Parmlet window to maintain treelist size

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLevel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQuantity;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQuantityExtended;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItem;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
        private DALROTIXAssy dsExplosion;
        private DevExpress.XtraTreeList.TreeList tlDisplay;
        private DevExpress.XtraEditors.SimpleButton btnQuickPrint;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colAverageCost;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSalesPrice;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colLevelText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colPreferredVendor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemCost;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colManPartNumber;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQuantityOnHand;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colReorderBuildPoint;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colPurchaseDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQuantityOnPO;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colQuantityOnSO;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colIsActive;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemOption001;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemOption002;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemOption003;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemOption004;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colItemOption005;
        private DevExpress.XtraEditors.SimpleButton btnFullPrint;

        /// <summary>
        /// Get/set the ReportNote from this explosion, used during report printing/preview.
        /// </summary>
        public string ReportNote { get; set; }
        /// <summary>
        /// Get/set the YieldNote from this explosion, used during report printing/preview.
        /// </summary>
        public string YieldNote { get; set; }

        /// <summary>
        /// Populate the form with the exploded BOM of the inAssembly.
        /// </summary>
        /// <param name="inAssembly">The assembly being shown.</param>
        /// <param name="inFull">True if doing full multi-level explosion.</param>
        /// <param name="inParm">Company parameters.</param>
        public MELMELIADisplay(Quick.Assembly inAssembly, bool inFull, Quick.MELMELIAParmCommon inParm)
        {
            fullLevel = true;

            // Must run before the next lines, because it creates dsExplosion and tlDisplay;
            // calling it later would hand a null dataset to Explosion and a null tree list to the
            // parmlet.
            InitializeComponent();

            // The Explosion gets the same dataset instance whose AssyData table the tree list is
            // bound to, so rows it writes there appear in the tree.
            ShowAssembly = new Explosion(inAssembly, dsExplosion);
            fullLevel = inFull;

            companyParm = inParm;

            // The parmlet keeps the tree list's layout under the "MELMELIADisplay" key in the
            // application parameters; changing the key loses saved settings.
            settingWindow = new ParmletTreeList("MELMELIADisplay", inParm.ApplicationParm, tlDisplay, this);
            SetParmlet(new ParmletWindow[] { settingWindow });
            EnableActivity = true;

        } // MELMELIADisplay()
        /// <summary>
        /// Cleanup control resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer; the base class then releases its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
        #region MainWindow initialization methods
        /// <summary>
        /// Initialize the assembly explosion display.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlDisplay = new DevExpress.XtraTreeList.TreeList();
            this.colItem = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colLevel = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colQuantity = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colQuantityExtended = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colAverageCost = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSalesPrice = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colLevelText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colPreferredVendor = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemCost = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colManPartNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colQuantityOnHand = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colReorderBuildPoint = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colPurchaseDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colQuantityOnPO = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colQuantityOnSO = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colIsActive = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemOption001 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemOption002 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemOption003 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemOption004 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colItemOption005 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dsExplosion = new DALROTIXAssy();
            this.btnQuickPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnFullPrint = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsExplosion)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // tlDisplay
            // 
            this.tlDisplay.Anchor = ( (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) );
            this.tlDisplay.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colItem,
            this.colLevel,
            this.colQuantity,
            this.colQuantityExtended,
            this.colDescription,
            this.colType,
            this.colAverageCost,
            this.colSalesPrice,
            this.colLevelText,
            this.colPreferredVendor,
            this.colItemCost,
            this.colManPartNumber,
            this.colQuantityOnHand,
            this.colReorderBuildPoint,
            this.colPurchaseDescription,
            this.colQuantityOnPO,
            this.colQuantityOnSO,
            this.colIsActive,
            this.colItemOption001,
            this.colItemOption002,
            this.colItemOption003,
            this.colItemOption004,
            this.colItemOption005});
            this.tlDisplay.DataSource = this.dsExplosion.AssyData;
            this.tlDisplay.KeyFieldName = "ItemSerial";
            this.tlDisplay.Location = new System.Drawing.Point(0, 38);
            this.tlDisplay.Name = "tlDisplay";
            this.tlDisplay.OptionsBehavior.Editable = false;
            this.tlDisplay.OptionsBehavior.PopulateServiceColumns = true;
            this.tlDisplay.OptionsPrint.PrintImages = false;
            this.tlDisplay.OptionsPrint.PrintPreview = true;
            this.tlDisplay.OptionsView.AutoCalcPreviewLineCount = true;
            this.tlDisplay.OptionsView.ShowPreview = true;
            this.tlDisplay.ParentFieldName = "ParentSerial";
            this.tlDisplay.PreviewFieldName = "Description";
            this.tlDisplay.Size = new System.Drawing.Size(384, 240);
            this.tlDisplay.TabIndex = 4;
            // 
            // colItem
            // 
            this.colItem.Caption = "Component";
            this.colItem.FieldName = "ItemID";
            this.colItem.Name = "colItem";
            this.colItem.Visible = true;
            this.colItem.VisibleIndex = 0;
            this.colItem.Width = 80;
            // 
            // colLevel
            // 
            this.colLevel.Caption = "Level";
            this.colLevel.FieldName = "Level";
            this.colLevel.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLevel.Name = "colLevel";
            this.colLevel.Visible = true;
            this.colLevel.VisibleIndex = 1;
            this.colLevel.Width = 53;
            // 
            // colQuantity
            // 
            this.colQuantity.Caption = "Quantity";
            this.colQuantity.FieldName = "Quantity";
            this.colQuantity.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantity.Name = "colQuantity";
            this.colQuantity.Visible = true;
            this.colQuantity.VisibleIndex = 2;
            this.colQuantity.Width = 125;
            // 
            // colQuantityExtended
            // 
            this.colQuantityExtended.Caption = "Quantity Extended";
            this.colQuantityExtended.FieldName = "QuantityExtended";
            this.colQuantityExtended.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQuantityExtended.Name = "colQuantityExtended";
            this.colQuantityExtended.Visible = true;
            this.colQuantityExtended.VisibleIndex = 3;
            this.colQuantityExtended.Width = 124;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colType
            // 
            this.colType.Caption = "Type";
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            // 
            // colAverageCost
            // 
            this.colAverageCost.Caption = "Avg Cost";
            this.colAverageCost.FieldName = "AverageCost";
            this.colAverageCost.Name = "colAverageCost";
            // 
            // colSalesPrice
            // 
            this.colSalesPrice.Caption = "Price";
            this.colSalesPrice.FieldName = "SalesPrice";
            this.colSalesPrice.Name = "colSalesPrice";
            // 
            // colLevelText
            // 
            this.colLevelText.Caption = "LevelText";
            this.colLevelText.FieldName = "LevelText";
            this.colLevelText.Name = "colLevelText";
            // 
            // colPreferredVendor
            // 
            this.colPreferredVendor.Caption = "Preferred Vendor";
            this.colPreferredVendor.FieldName = "PreferredVendor";
            this.colPreferredVendor.Name = "colPreferredVendor";
            // 
            // colItemCost
            // 
            this.colItemCost.Caption = "Item Cost";
            this.colItemCost.FieldName = "ItemCost";
            this.colItemCost.Name = "colItemCost";
            // 
            // colManPartNumber
            // 
            this.colManPartNumber.Caption = "Mfg Part Number";
            this.colManPartNumber.FieldName = "ManPartNumber";
            this.colManPartNumber.Name = "colManPartNumber";
            // 
            // colQuantityOnHand
            // 
            this.colQuantityOnHand.Caption = "Qty On Hand";
            this.colQuantityOnHand.FieldName = "QuantityOnHand";
            this.colQuantityOnHand.Name = "colQuantityOnHand";
            // 
            // colReorderBuildPoint
            // 
            this.colReorderBuildPoint.Caption = "Reorder/Build Point";
            this.colReorderBuildPoint.FieldName = "ReorderBuildPoint";
            this.colReorderBuildPoint.Name = "colReorderBuildPoint";
            // 
            // colPurchaseDescription
            // 
            this.colPurchaseDescription.Caption = "Purchase Description";
            this.colPurchaseDescription.FieldName = "PurchaseDescription";
            this.colPurchaseDescription.Name = "colPurchaseDescription";
            // 
            // colQuantityOnPO
            // 
            this.colQuantityOnPO.Caption = "Qty On PO";
            this.colQuantityOnPO.FieldName = "QuantityOnPO";
            this.colQuantityOnPO.Name = "colQuantityOnPO";
            // 
            // colQuantityOnSO
            // 
            this.colQuantityOnSO.Caption = "Qty On SO";
            this.colQuantityOnSO.FieldName = "QuantityOnSO";
            this.colQuantityOnSO.Name = "colQuantityOnSO";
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
            // dsExplosion
            // 
            this.dsExplosion.DataSetName = "DALROTIXAssy";
            this.dsExplosion.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsExplosion.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnQuickPrint
            // 
            this.btnQuickPrint.Location = new System.Drawing.Point(16, 8);
            this.btnQuickPrint.Name = "btnQuickPrint";
            this.btnQuickPrint.Size = new System.Drawing.Size(80, 23);
            this.btnQuickPrint.TabIndex = 5;
            this.btnQuickPrint.Text = "Quick Print";
            this.btnQuickPrint.ToolTip = "Print the Bill of Materials based on how the list shows the items";
            this.btnQuickPrint.Click += new System.EventHandler(this.btnQuickPrint_Click);
            // 
            // btnFullPrint
            // 
            this.btnFullPrint.Location = new System.Drawing.Point(104, 8);
            this.btnFullPrint.Name = "btnFullPrint";
            this.btnFullPrint.Size = new System.Drawing.Size(80, 23);
            this.btnFullPrint.TabIndex = 6;
            this.btnFullPrint.Text = "Print";
            this.btnFullPrint.ToolTip = "Print the Bill of Materials using the full report program, including a report des" +
    "igner";
            this.btnFullPrint.Click += new System.EventHandler(this.btnFullPrint_Click);
            // 
            // MELMELIADisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.ClientSize = new System.Drawing.Size(384, 304);
            this.Controls.Add(this.btnFullPrint);
            this.Controls.Add(this.btnQuickPrint);
            this.Controls.Add(this.tlDisplay);
            this.Name = "MELMELIADisplay";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Text = "Bill of Materials Display";
            this.Load += new System.EventHandler(this.MELMELIADisplay_Load);
            this.Controls.SetChildIndex(this.tlDisplay, 0);
            this.Controls.SetChildIndex(this.btnQuickPrint, 0);
            this.Controls.SetChildIndex(this.btnFullPrint, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsExplosion)).EndInit();
            this.ResumeLayout(false);

        } // InitializeComponent()
        #endregion  // MainWindow initialization methods
        #region Window event handlers
        private void MELMELIADisplay_Load(object sender, EventArgs e)
        {
            // Passed by ref to both explosion calls, which may change it.
            bool startup = true;

            // Paired with StatusMainClose in the finally block, so the wait status closes even if
            // the explosion throws; the exception then leaves the Load handler.
            StatusMainWait("Preparing BOM...");
            try
            {
                Text = string.Format("Bill of Materials: {0}", ShowAssembly.FullName);

                // Fills dsExplosion with the rows Print prints, then walks the same bill into its
                // AssyData, which the tree is bound to through ItemSerial/ParentSerial, so rows
                // appear only after these calls. Starts at level 1; fullLevel picks a one-level or
                // full multi-level explosion, and startup is passed by ref so the explosion can
                // track the first row across its recursion.
                ShowAssembly.Explode(true, 1, fullLevel, ref startup);
                // Reset because Explode may have changed it through the ref parameter; without
                // this, AssyWalk would start with whatever state Explode left behind rather than
                // with its first row.
                startup = true;
                ShowAssembly.AssyWalk(true, 1, fullLevel, dsExplosion, ref startup);
                // Called only after the rows are loaded; expanding an empty tree would leave the
                // nodes added later collapsed.
                tlDisplay.ExpandAll();

                // The Print button stays enabled here because it goes through the report editor
                // rather than the tree list's own printing.
                if (!tlDisplay.IsPrintingAvailable)
                {   // Can't do quick print.
                    btnQuickPrint.Enabled = false;
                } // if (!tlDisplay.IsPrintingAvailable)
            } // try

            finally
            {
                StatusMainClose();
            } // finally
        } // MELMELIADisplay_Load(sender, e)
        /// <summary>
        /// Do a quick print, based on the current view.
        /// </summary>
        private void btnQuickPrint_Click(object sender, EventArgs e)
        {
			// The bracketed strings are DevExpress page-info placeholders, replaced with the print
			// date and page number when the document is built.
			string pageDate = "[Date Printed]";
			string header = "Bill of Materials";
            string pageNo = "Page: [Page #]";

            PrintingSystem ps = new PrintingSystem();
            PrintableComponentLink link = new PrintableComponentLink(ps);
            PageHeaderArea header1 = new PageHeaderArea();
            // The three strings fill the left, centre and right sections of the page header, in
            // that order.
            header1.Content.AddRange(new string[] { pageDate, header, pageNo });
            PageFooterArea footer1 = new PageFooterArea();
            // The two notes go into the footer's left and centre sections, using their values at
            // the moment of the click.
            footer1.Content.Add(ReportNote);
            footer1.Content.Add(YieldNote);

            link.PageHeaderFooter = new PageHeaderFooter(header1, footer1);
            // The tree list is printed as it currently looks, so the printout follows its visible
            // columns, their order and which nodes are expanded.
            link.Component = tlDisplay;

            // A new PrintingSystem and link are built on every click, so each preview reflects the
            // tree's state at that time.
            link.ShowPreview();
        } // btnQuickPrint_Click(sender, e)

        /// <summary>
        /// Do a full print, with customized output.
        /// </summary>
        private void btnFullPrint_Click(object sender, EventArgs e)
        {
            rptMultiLevelBOM reportBOM = new rptMultiLevelBOM();
            // Wraps the multi-level BOM report with the BOM prefix, report name and company
            // parameters, so the editor below can offer it as its only report.
            DALROTIXReportExpress reportExpress = new DALROTIXReportExpress(Quick.MELMELIAParmCommon.PrefixBOM, Quick.MELMELIAParmCommon.RepNameBOM, companyParm, reportBOM);
            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // The notes are passed under parameter names defined on MELMELIAParmCommon, which the
            // report looks up by those keys.
            parameters.Add(Quick.MELMELIAParmCommon.ParameterReportNote, ReportNote);
            parameters.Add(Quick.MELMELIAParmCommon.ParameterYield, YieldNote);
            // Receives dsExplosion, the dataset filled on Load, so the full report prints the same
            // rows the tree shows; the using block disposes the dialog once ShowDialog returns.
            using (DALROTIXReportEdit reportEdit = new DALROTIXReportEdit(Quick.MELMELIAParmCommon.PrefixBOM, enReportPrint.Detail, dsExplosion, companyParm, new DALROTIXReportBase[] { reportExpress }))
            {
                // Parameters are set before ShowDialog so the report already has them when the
                // dialog opens.
                reportEdit.SetParameters(parameters);
                reportEdit.ShowDialog();
            }
        } // btnFullPrint_Click(sender, e)
        #endregion // Window event handlers
    } // MELMELIADisplay : BaseIIForm
} // namespace DALROTIX
