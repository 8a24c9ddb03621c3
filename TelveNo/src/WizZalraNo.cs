/*
 * Shows four ZalraNo import limits from TelveNoParm and lets the user change them. Setup fills the
 * editors from companyParm and enables them. EnableDisplay switches the four editors along with
 * the base controls. Closeup writes the values back and saves them only when its setting is true.
 */
using System;
using System.Windows.Forms;

namespace DALROTIX
{
    /// <summary>
    /// The limits of the ZalraNo (CTI Marine) invoice import: the characters of each city code in
    /// the item name (2, 4 or 6 in all), the lines on an invoice page, the pages of an invoice and
    /// the length of a comment line. Opened from WizImportInvoice when its ZalraNo box is checked.
    /// </summary>
    public class WizZalraNo : DALROTIX.MelsaFen.ParameterWizard
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Closeup changes this object in place and saves it.
        /// </summary>
        TelveNoParm companyParm;

        public WizZalraNo(TelveNoParm inParm)
        {
            InitializeComponent();
            companyParm = inParm;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Extends the base switch to the four editors added here, so they follow the same enabled
        /// state.
        /// </summary>
        protected override void EnableDisplay(bool setting)
        {
            base.EnableDisplay(setting);
            comboItemCount.Enabled = setting;
            txtLinesPerPage.Enabled = setting;
            txtMaxPages.Enabled = setting;
            txtDescriptionLength.Enabled = setting;
        }
        protected override void Setup()
        {
            // The values shown are the ones the import uses, so a setting out of range shows its
            // fallback.
            comboItemCount.EditValue = companyParm.ValidNorroRaCount().ToString();
            txtLinesPerPage.EditValue = companyParm.MaxLinePerPage.ToString();
            txtMaxPages.EditValue = companyParm.MaxPage.ToString();
            txtDescriptionLength.EditValue = companyParm.MaxDescriptionLength.ToString();

            EnableDisplay(true);
        }
        protected override bool Closeup(bool setting)
        {
            if (setting)
            {
                // The combo allows no typing, so EditValue is one of "2", "4" or "6", or the
                // string Setup put there.
                companyParm.ZalraNoItemCount.Value = (string)comboItemCount.EditValue;
                // The three text values are stored exactly as the user typed them.
                companyParm.ZalraNoLinesPerPage.Value = txtLinesPerPage.Text;
                companyParm.ZalraNoMaxPages.Value = txtMaxPages.Text;
                companyParm.ZalraNoDescriptionLength.Value = txtDescriptionLength.Text;
                // Save runs only after all four values are set, so they are written together.
                companyParm.Save();
            }

            // Always returns true, whether the values were saved or not.
            return true;
        }

        /// <summary>
        /// The editors sit below the inherited controls, and btnOK moves to y 345 to clear them:
        /// the last editor starts at 309 and is 22 high, so it ends at 331.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboItemCount = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtLinesPerPage = new DevExpress.XtraEditors.TextEdit();
            this.txtMaxPages = new DevExpress.XtraEditors.TextEdit();
            this.txtDescriptionLength = new DevExpress.XtraEditors.TextEdit();
            this.lblItemCount = new DevExpress.XtraEditors.LabelControl();
            this.lblLinesPerPage = new DevExpress.XtraEditors.LabelControl();
            this.lblMaxPages = new DevExpress.XtraEditors.LabelControl();
            this.lblDescriptionLength = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboItemCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinesPerPage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescriptionLength.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Size = new System.Drawing.Size(135, 25);
            this.lblTitle.Text = "CTI Marine";
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "Set the limits of the CTI Marine invoice import";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(113, 345);
            // 
            // lblItemCount
            // 
            this.lblItemCount.Location = new System.Drawing.Point(37, 228);
            this.lblItemCount.Name = "lblItemCount";
            this.lblItemCount.Text = "City code characters (both)";
            // 
            // comboItemCount
            // 
            this.comboItemCount.Location = new System.Drawing.Point(215, 225);
            this.comboItemCount.Name = "comboItemCount";
            this.comboItemCount.Properties.Items.AddRange(new object[] {
            "2",
            "4",
            "6"});
            this.comboItemCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboItemCount.Size = new System.Drawing.Size(100, 22);
            this.comboItemCount.TabIndex = 9;
            // 
            // lblLinesPerPage
            // 
            this.lblLinesPerPage.Location = new System.Drawing.Point(37, 256);
            this.lblLinesPerPage.Name = "lblLinesPerPage";
            this.lblLinesPerPage.Text = "Lines per page (10-80)";
            // 
            // txtLinesPerPage
            // 
            this.txtLinesPerPage.Location = new System.Drawing.Point(215, 253);
            this.txtLinesPerPage.Name = "txtLinesPerPage";
            this.txtLinesPerPage.Size = new System.Drawing.Size(100, 22);
            this.txtLinesPerPage.TabIndex = 10;
            // 
            // lblMaxPages
            // 
            this.lblMaxPages.Location = new System.Drawing.Point(37, 284);
            this.lblMaxPages.Name = "lblMaxPages";
            this.lblMaxPages.Text = "Pages per invoice";
            // 
            // txtMaxPages
            // 
            this.txtMaxPages.Location = new System.Drawing.Point(215, 281);
            this.txtMaxPages.Name = "txtMaxPages";
            this.txtMaxPages.Size = new System.Drawing.Size(100, 22);
            this.txtMaxPages.TabIndex = 11;
            // 
            // lblDescriptionLength
            // 
            this.lblDescriptionLength.Location = new System.Drawing.Point(37, 312);
            this.lblDescriptionLength.Name = "lblDescriptionLength";
            this.lblDescriptionLength.Text = "Comment length (10-120)";
            // 
            // txtDescriptionLength
            // 
            this.txtDescriptionLength.Location = new System.Drawing.Point(215, 309);
            this.txtDescriptionLength.Name = "txtDescriptionLength";
            this.txtDescriptionLength.Size = new System.Drawing.Size(100, 22);
            this.txtDescriptionLength.TabIndex = 12;
            // 
            // WizZalraNo
            // 
            this.ClientSize = new System.Drawing.Size(349, 389);
            this.Controls.Add(this.lblItemCount);
            this.Controls.Add(this.comboItemCount);
            this.Controls.Add(this.lblLinesPerPage);
            this.Controls.Add(this.txtLinesPerPage);
            this.Controls.Add(this.lblMaxPages);
            this.Controls.Add(this.txtMaxPages);
            this.Controls.Add(this.lblDescriptionLength);
            this.Controls.Add(this.txtDescriptionLength);
            this.Name = "WizZalraNo";
            this.helpBaseDialog.SetShowHelp(this, true);
            ((System.ComponentModel.ISupportInitialize)(this.comboItemCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLinesPerPage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxPages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescriptionLength.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ComboBoxEdit comboItemCount;
        private DevExpress.XtraEditors.TextEdit txtLinesPerPage;
        private DevExpress.XtraEditors.TextEdit txtMaxPages;
        private DevExpress.XtraEditors.TextEdit txtDescriptionLength;
        private DevExpress.XtraEditors.LabelControl lblItemCount;
        private DevExpress.XtraEditors.LabelControl lblLinesPerPage;
        private DevExpress.XtraEditors.LabelControl lblMaxPages;
        private DevExpress.XtraEditors.LabelControl lblDescriptionLength;
    }
}
