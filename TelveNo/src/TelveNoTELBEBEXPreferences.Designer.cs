namespace DALROTIX
{
  partial class TelveNoTELBEBEXPreferences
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
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.vgridPreferences = new DevExpress.XtraVerticalGrid.VGridControl();
        this.cbCreditCard = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        this.txtTemplate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
        this.comboTELBEBEXJobNo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.comboTELBEBEXJobID = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.comboDevelopment = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.comboProductID = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.cbEnableItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        this.comboCustomerCode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        this.General = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
        this.enableCreditCard = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.enableTemplate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.TELBEBEX = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
        this.enableTELBEBEXJobID = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.enableDevelopment = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.enableTELBEBEXJobNo = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.EnableCustomerCode = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.ItemManagement = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
        this.enableItem = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.selectProductID = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.lblCompany = new System.Windows.Forms.Label();
        this.enableSAFEID = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
        this.comboSAFEID = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
        ((System.ComponentModel.ISupportInitialize)(this.vgridPreferences)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbCreditCard)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboTELBEBEXJobNo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboTELBEBEXJobID)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboDevelopment)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboProductID)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbEnableItem)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboCustomerCode)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboSAFEID)).BeginInit();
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
        this.vgridPreferences.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
        this.vgridPreferences.Location = new System.Drawing.Point(7, 28);
        this.vgridPreferences.Name = "vgridPreferences";
        this.vgridPreferences.RecordWidth = 115;
        this.vgridPreferences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cbCreditCard,
            this.txtTemplate,
            this.comboTELBEBEXJobNo,
            this.comboTELBEBEXJobID,
            this.comboDevelopment,
            this.comboProductID,
            this.cbEnableItem,
            this.comboCustomerCode,
            this.comboSAFEID});
        this.vgridPreferences.RowHeaderWidth = 85;
        this.vgridPreferences.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.General,
            this.TELBEBEX,
            this.ItemManagement});
        this.vgridPreferences.Size = new System.Drawing.Size(279, 235);
        this.vgridPreferences.TabIndex = 2;
        // 
        // cbCreditCard
        // 
        this.cbCreditCard.AutoHeight = false;
        this.cbCreditCard.Name = "cbCreditCard";
        // 
        // txtTemplate
        // 
        this.txtTemplate.AutoHeight = false;
        this.txtTemplate.Name = "txtTemplate";
        // 
        // comboTELBEBEXJobNo
        // 
        this.comboTELBEBEXJobNo.AutoHeight = false;
        this.comboTELBEBEXJobNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboTELBEBEXJobNo.Name = "comboTELBEBEXJobNo";
        // 
        // comboTELBEBEXJobID
        // 
        this.comboTELBEBEXJobID.AutoHeight = false;
        this.comboTELBEBEXJobID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboTELBEBEXJobID.Name = "comboTELBEBEXJobID";
        // 
        // comboDevelopment
        // 
        this.comboDevelopment.AutoHeight = false;
        this.comboDevelopment.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboDevelopment.Name = "comboDevelopment";
        // 
        // comboProductID
        // 
        this.comboProductID.AutoHeight = false;
        this.comboProductID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboProductID.Name = "comboProductID";
        // 
        // cbEnableItem
        // 
        this.cbEnableItem.AutoHeight = false;
        this.cbEnableItem.Name = "cbEnableItem";
        // 
        // comboCustomerCode
        // 
        this.comboCustomerCode.AutoHeight = false;
        this.comboCustomerCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboCustomerCode.Name = "comboCustomerCode";
        // 
        // General
        // 
        this.General.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.enableCreditCard,
            this.enableTemplate});
        this.General.Height = 19;
        this.General.Name = "General";
        this.General.Properties.Caption = "General Preferences";
        // 
        // enableCreditCard
        // 
        this.enableCreditCard.Name = "enableCreditCard";
        this.enableCreditCard.Properties.Caption = "Update Credit Card";
        this.enableCreditCard.Properties.RowEdit = this.cbCreditCard;
        // 
        // enableTemplate
        // 
        this.enableTemplate.Name = "enableTemplate";
        this.enableTemplate.Properties.Caption = "Template Name";
        this.enableTemplate.Properties.RowEdit = this.txtTemplate;
        // 
        // TELBEBEX
        // 
        this.TELBEBEX.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.enableTELBEBEXJobID,
            this.enableDevelopment,
            this.enableTELBEBEXJobNo,
            this.EnableCustomerCode,
            this.enableSAFEID});
        this.TELBEBEX.Height = 19;
        this.TELBEBEX.Name = "TELBEBEX";
        this.TELBEBEX.Properties.Caption = "TELBEBEX Custom Fields";
        // 
        // enableTELBEBEXJobID
        // 
        this.enableTELBEBEXJobID.Name = "enableTELBEBEXJobID";
        this.enableTELBEBEXJobID.Properties.Caption = "TELBEBEX Job ID";
        this.enableTELBEBEXJobID.Properties.RowEdit = this.comboTELBEBEXJobID;
        // 
        // enableDevelopment
        // 
        this.enableDevelopment.Name = "enableDevelopment";
        this.enableDevelopment.Properties.Caption = "Development";
        this.enableDevelopment.Properties.RowEdit = this.comboDevelopment;
        // 
        // enableTELBEBEXJobNo
        // 
        this.enableTELBEBEXJobNo.Name = "enableTELBEBEXJobNo";
        this.enableTELBEBEXJobNo.Properties.Caption = "TELBEBEX Job #";
        this.enableTELBEBEXJobNo.Properties.RowEdit = this.comboTELBEBEXJobNo;
        // 
        // EnableCustomerCode
        // 
        this.EnableCustomerCode.Name = "EnableCustomerCode";
        this.EnableCustomerCode.Properties.Caption = "Customer Code";
        this.EnableCustomerCode.Properties.RowEdit = this.comboCustomerCode;
        // 
        // ItemManagement
        // 
        this.ItemManagement.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.enableItem,
            this.selectProductID});
        this.ItemManagement.Name = "ItemManagement";
        this.ItemManagement.Properties.Caption = "Item Management";
        // 
        // enableItem
        // 
        this.enableItem.Name = "enableItem";
        this.enableItem.Properties.Caption = "Enable Translation";
        this.enableItem.Properties.RowEdit = this.cbEnableItem;
        // 
        // selectProductID
        // 
        this.selectProductID.Name = "selectProductID";
        this.selectProductID.Properties.Caption = "Product ID";
        this.selectProductID.Properties.RowEdit = this.comboProductID;
        // 
        // lblCompany
        // 
        this.lblCompany.Location = new System.Drawing.Point(7, 7);
        this.lblCompany.Name = "lblCompany";
        this.lblCompany.Size = new System.Drawing.Size(233, 14);
        this.lblCompany.TabIndex = 3;
        // 
        // enableSAFEID
        // 
        this.enableSAFEID.Name = "enableSAFEID";
        this.enableSAFEID.Properties.Caption = "SAFEID";
        this.enableSAFEID.Properties.RowEdit = this.comboSAFEID;
        // 
        // comboSAFEID
        // 
        this.comboSAFEID.AutoHeight = false;
        this.comboSAFEID.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboSAFEID.Name = "comboSAFEID";
        // 
        // TelveNoTELBEBEXPreferences
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        this.ClientSize = new System.Drawing.Size(298, 314);
        this.Controls.Add(this.lblCompany);
        this.Controls.Add(this.vgridPreferences);
        this.Name = "TelveNoTELBEBEXPreferences";
        this.helpBaseDialog.SetShowHelp(this, true);
        this.Text = "Preferences";
        this.Closing += new System.ComponentModel.CancelEventHandler(this.TelveNoPreferences_Closing);
        this.Load += new System.EventHandler(this.TelveNoPreferences_Load);
        this.Controls.SetChildIndex(this.vgridPreferences, 0);
        this.Controls.SetChildIndex(this.lblCompany, 0);
        this.Controls.SetChildIndex(this.btnOK, 0);
        ((System.ComponentModel.ISupportInitialize)(this.vgridPreferences)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbCreditCard)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboTELBEBEXJobNo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboTELBEBEXJobID)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboDevelopment)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboProductID)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbEnableItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboCustomerCode)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboSAFEID)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraVerticalGrid.VGridControl vgridPreferences;
    private System.Windows.Forms.Label lblCompany;
    private TelveNoParm companyParameter;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow General;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow enableCreditCard;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow enableTemplate;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtTemplate;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow TELBEBEX;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow enableTELBEBEXJobNo;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow enableTELBEBEXJobID;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow enableDevelopment;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboTELBEBEXJobNo;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbCreditCard;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboTELBEBEXJobID;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboDevelopment;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboProductID;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow selectProductID;
    private DevExpress.XtraVerticalGrid.Rows.CategoryRow ItemManagement;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow enableItem;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbEnableItem;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow EnableCustomerCode;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboCustomerCode;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox comboSAFEID;
    private DevExpress.XtraVerticalGrid.Rows.EditorRow enableSAFEID;
    private DALROTIX.Quick.Session localSession;
  }
}
