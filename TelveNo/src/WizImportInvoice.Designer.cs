namespace DALROTIX
{
    partial class WizImportInvoice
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

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.comboTemplate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkZalraNo = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkAddCustomer = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZalraNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAddCustomer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Size = new System.Drawing.Size(135, 25);
            this.lblTitle.Text = "Import Invoice";
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "Select the template to use for imported invoices";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(113, 315);
            // 
            // comboTemplate
            // 
            this.comboTemplate.Location = new System.Drawing.Point(37, 129);
            this.comboTemplate.Name = "comboTemplate";
            this.comboTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboTemplate.Size = new System.Drawing.Size(278, 22);
            this.comboTemplate.TabIndex = 9;
            // 
            // chkZalraNo
            // 
            this.chkZalraNo.Location = new System.Drawing.Point(5, 25);
            this.chkZalraNo.Name = "chkZalraNo";
            this.chkZalraNo.Properties.Caption = "Enable CTI Marine";
            this.chkZalraNo.Size = new System.Drawing.Size(147, 21);
            toolTipTitleItem1.Text = "CTI Marine";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Check this box to enable the customized version of the invoice import for CTI Marine";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.chkZalraNo.SuperTip = superToolTip1;
            this.chkZalraNo.TabIndex = 10;
            this.chkZalraNo.CheckedChanged += new System.EventHandler(this.chkZalraNo_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.groupControl1.Controls.Add(this.chkZalraNo);
            this.groupControl1.Location = new System.Drawing.Point(37, 225);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(278, 82);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.Text = "Custom Features";
            // 
            // chkAddCustomer
            // 
            this.chkAddCustomer.Location = new System.Drawing.Point(37, 158);
            this.chkAddCustomer.Name = "chkAddCustomer";
            this.chkAddCustomer.Properties.Caption = "Auto Add Customers";
            this.chkAddCustomer.Size = new System.Drawing.Size(278, 21);
            toolTipTitleItem2.Text = "Auto Add Customers";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "If this box is checked, the program will add any customer that is not found in the customer list.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.chkAddCustomer.SuperTip = superToolTip2;
            this.chkAddCustomer.TabIndex = 12;
            // 
            // WizImportInvoice
            // 
            this.ClientSize = new System.Drawing.Size(349, 359);
            this.Controls.Add(this.chkAddCustomer);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.comboTemplate);
            this.Name = "WizImportInvoice";
            this.helpBaseDialog.SetShowHelp(this, true);
            this.Controls.SetChildIndex(this.comboTemplate, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            this.Controls.SetChildIndex(this.chkAddCustomer, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            ((System.ComponentModel.ISupportInitialize)(this.comboTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZalraNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAddCustomer.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ComboBoxEdit comboTemplate;
        private DevExpress.XtraEditors.CheckEdit chkZalraNo;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkAddCustomer;
    }
}
