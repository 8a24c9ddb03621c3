namespace DALROTIX
{
    partial class AlvoLiaPreferences : BaseDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Method required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vgridPreferences = new DevExpress.XtraVerticalGrid.VGridControl();
            this.comboLableQuantity = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbQLimit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cbEnableLabel = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cbItemInfo = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cbEnableLoadCustomer = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.cbSelectDate = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbOrderType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.CatEnableLabelQuantity = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.EnableLabelQuantity = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editLabelQuantity = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editQLimit = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.CatInvoiceSalesOrder = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.enableInvoiceDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editOrderType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.lblCompany = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.vgridPreferences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLableQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnableLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbItemInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnableLoadCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSelectDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOrderType)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(110, 275);
            this.btnOK.Size = new System.Drawing.Size(73, 28);
            // 
            // vgridPreferences
            // 
            this.vgridPreferences.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vgridPreferences.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.MultiRecordView;
            this.vgridPreferences.Location = new System.Drawing.Point(7, 28);
            this.vgridPreferences.Name = "vgridPreferences";
            this.vgridPreferences.RecordWidth = 74;
            this.vgridPreferences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.comboLableQuantity,
            this.cbQLimit,
            this.cbEnableLabel,this.cbItemInfo,this.cbEnableLoadCustomer,
            this.cbSelectDate,this.cbOrderType});
            this.vgridPreferences.RowHeaderWidth = 126;
            this.vgridPreferences.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.CatEnableLabelQuantity,
            this.CatInvoiceSalesOrder});
            this.vgridPreferences.Size = new System.Drawing.Size(290, 235);
            this.vgridPreferences.TabIndex = 2;
            // 
            // comboLableQuantity
            //
            this.comboLableQuantity.AutoHeight = false;
            this.comboLableQuantity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboLableQuantity.Name = "comboLableQuantity";
            this.comboLableQuantity.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbQLimit
            // 
            this.cbQLimit.AutoHeight = false;
            this.cbQLimit.Name = "cbQLimit";
            // 
            // cbEnableLabel
            // 
            this.cbEnableLabel.AutoHeight = false;
            this.cbEnableLabel.Name = "cbEnableLabel";
            // 
            // cbItemInfo
            // 
            this.cbItemInfo.AutoHeight = false;
            this.cbItemInfo.Name = "cbItemInfo";
            // 
            // cbEnableLoadCustomer
            // 
            this.cbEnableLoadCustomer.AutoHeight = false;
            this.cbEnableLoadCustomer.Name = "cbEnableLoadCustomer";
            // 
            // cbSelectDate
            //
            this.cbSelectDate.AutoHeight = false;
            this.cbSelectDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSelectDate.Name = "cbSelectDate";
            // 
            // cbOrderType
            // 
            this.cbOrderType.AutoHeight = false;
            this.cbOrderType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbOrderType.Items.AddRange(new object[] {
            "Invoice",
            "Sales Order",
            "Estimate",
            "Credit Memo",
            "Sales Receipt"});
            this.cbOrderType.Name = "cbOrderType";
            // 
            // CatEnableLabelQuantity
            // 
            this.CatEnableLabelQuantity.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.EnableLabelQuantity});
            this.CatEnableLabelQuantity.Height = 21;
            this.CatEnableLabelQuantity.Name = "CatEnableLabelQuantity";
            this.CatEnableLabelQuantity.Properties.Caption = "Label Quantity";
            // 
            // EnableLabelQuantity
            // 
            this.EnableLabelQuantity.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.editLabelQuantity,this.editQLimit});
            this.EnableLabelQuantity.Name = "EnableLabelQuantity";
            this.EnableLabelQuantity.Properties.Caption = "Enable Label Quantity";
            this.EnableLabelQuantity.Properties.RowEdit = this.cbEnableLabel;
            // 
            // editLabelQuantity
            //
            this.editLabelQuantity.Height = 18;
            this.editLabelQuantity.Name = "editLabelQuantity";
            this.editLabelQuantity.Properties.Caption = "Field Name";
            this.editLabelQuantity.Properties.RowEdit = this.comboLableQuantity;
            // 
            // editQLimit
            // 
            this.editQLimit.Name = "editQLimit";
            this.editQLimit.Properties.Caption = "Limit to Q";
            this.editQLimit.Properties.RowEdit = this.cbQLimit;
            this.editQLimit.Properties.Value = true;
            //
            // CatInvoiceSalesOrder
            //
            this.CatInvoiceSalesOrder.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.enableInvoiceDate,this.editOrderType});
            this.CatInvoiceSalesOrder.Name = "CatInvoiceSalesOrder";
            this.CatInvoiceSalesOrder.Properties.Caption = "Sales Forms";
            //
            // enableInvoiceDate
            // 
            this.enableInvoiceDate.Name = "enableInvoiceDate";
            this.enableInvoiceDate.Properties.Caption = "Invoice Date";
            this.enableInvoiceDate.Properties.RowEdit = this.cbSelectDate;
            //
            // editOrderType
            // 
            this.editOrderType.Name = "editOrderType";
            this.editOrderType.Properties.Caption = "Order Type";
            this.editOrderType.Properties.RowEdit = this.cbOrderType;
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(7, 7);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(233, 14);
            this.lblCompany.TabIndex = 3;
            // 
            // AlvoLiaPreferences
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(298, 314);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.vgridPreferences);
            this.Name = "AlvoLiaPreferences";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Text = "Preferences";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AlvoLiaPreferences_Closing);
            this.Load += new System.EventHandler(this.AlvoLiaPreferences_Load);
            this.Controls.SetChildIndex(this.vgridPreferences, 0);
            this.Controls.SetChildIndex(this.lblCompany, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            ((System.ComponentModel.ISupportInitialize)(this.vgridPreferences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboLableQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbQLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnableLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbItemInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnableLoadCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSelectDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOrderType)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraVerticalGrid.VGridControl vgridPreferences;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editLabelQuantity;
        private System.Windows.Forms.Label lblCompany;
        private AlvoLiaParmCommon companyParameter;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editQLimit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboLableQuantity;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbQLimit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow EnableLabelQuantity;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbEnableLabel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbItemInfo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbEnableLoadCustomer;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow CatEnableLabelQuantity;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow CatInvoiceSalesOrder;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow enableInvoiceDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbSelectDate;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editOrderType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbOrderType;
        private Quick.Session localSession;
    }
}
