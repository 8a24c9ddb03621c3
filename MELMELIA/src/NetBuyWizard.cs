/*
 * A two-page dialog that edits three Net Buy settings on the shared companyParm object. The Load
 * handler copies the current settings into the radio group and the check boxes. The PageCommit
 * handler of the completion page writes them back, so the settings change only when that page
 * commits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Quick = DALROTIX.Quick;

namespace DALROTIX
{
    public class NetBuyWizard : BaseDialogAdv
    {
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.RadioGroup rbNetUse;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CheckEdit chkDemandSO;
        private DevExpress.XtraEditors.CheckEdit chkSupplyPO;
        /// <summary>
        /// Held by reference; the PageCommit handler changes its settings in place.
        /// </summary>
        private Quick.MELMELIAParmCommon companyParm;
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.rbNetUse = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.chkDemandSO = new DevExpress.XtraEditors.CheckEdit();
            this.chkSupplyPO = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.welcomeWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbNetUse.Properties)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDemandSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSupplyPO.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sbarStatus
            // 
            this.sbarStatus.OptionsBar.AllowQuickCustomization = false;
            this.sbarStatus.OptionsBar.DrawDragBorder = false;
            this.sbarStatus.OptionsBar.UseWholeRow = true;
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(464, 354);
            this.wizardControl1.Text = "Net Buy Calculation";
            this.wizardControl1.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Controls.Add(this.labelControl3);
            this.welcomeWizardPage1.Controls.Add(this.labelControl2);
            this.welcomeWizardPage1.Controls.Add(this.rbNetUse);
            this.welcomeWizardPage1.Controls.Add(this.labelControl1);
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Text = "Minimum Stocking Level or Minimum Reorder Quantity";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(20, 55);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(355, 39);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "2) It can be a \"minimum reorder quantity\" calculation, saying that if you need to" +
    " order more, you must order AT LEAST the minimum quantity specified in the \"reor" +
    "der point\" field of the item.";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(20, 23);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(355, 26);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "1) It can be a \"minimum stocking level\" calculation, suggesting an order amount t" +
    "hat will bring stock levels back to the \"reorder\" point.";
            // 
            // rbNetUse
            // 
            this.rbNetUse.Location = new System.Drawing.Point(47, 118);
            this.rbNetUse.Name = "rbNetUse";
            this.rbNetUse.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Minimum stocking level"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Minimum reorder quantity")});
            this.rbNetUse.Size = new System.Drawing.Size(328, 45);
            this.rbNetUse.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(4, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(265, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "The \"Net Buy\" calculation can be used in several ways. ";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.chkDemandSO);
            this.completionWizardPage1.Controls.Add(this.chkSupplyPO);
            this.completionWizardPage1.Controls.Add(this.labelControl4);
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Text = "Supply and Demand Calculations in Net Buy";
            this.completionWizardPage1.PageCommit += new System.EventHandler(this.completionWizardPage1_PageCommit);
            // 
            // chkDemandSO
            // 
            this.chkDemandSO.Location = new System.Drawing.Point(26, 73);
            this.chkDemandSO.Name = "chkDemandSO";
            this.chkDemandSO.Properties.Caption = "Include the \"On Sales Order\" quantity in hte Demand value.";
            this.chkDemandSO.Size = new System.Drawing.Size(361, 19);
            this.chkDemandSO.TabIndex = 5;
            // 
            // chkSupplyPO
            // 
            this.chkSupplyPO.Location = new System.Drawing.Point(26, 48);
            this.chkSupplyPO.Name = "chkSupplyPO";
            this.chkSupplyPO.Properties.Caption = "Include the \"On Purchase Order\" quantity in the Supply value.";
            this.chkSupplyPO.Size = new System.Drawing.Size(363, 19);
            this.chkSupplyPO.TabIndex = 4;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(355, 39);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "When calculating the Net Buy figure, we compare \"Supply\" with \"Demand\".  Normally" +
    " this is simply comparing On Hand versus the required amount.";
            // 
            // NetBuyWizard
            // 
            this.ClientSize = new System.Drawing.Size(464, 354);
            this.Controls.Add(this.wizardControl1);
            this.Name = "NetBuyWizard";
            this.helpBaseForm.SetShowHelp(this, true);
            this.Load += new System.EventHandler(this.NetUseWizard_Load);
            this.Controls.SetChildIndex(this.wizardControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.BaseFormBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.welcomeWizardPage1.ResumeLayout(false);
            this.welcomeWizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbNetUse.Properties)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDemandSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSupplyPO.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public NetBuyWizard(Quick.MELMELIAParmCommon inParm)
        {
            InitializeComponent();
            companyParm = inParm;
        }

        private void NetUseWizard_Load(object sender, EventArgs e)
        {
            // The radio group items use the values false and true, so the stored bool selects
            // "Minimum stocking level" or "Minimum reorder quantity".
            rbNetUse.EditValue = companyParm.NetBuyAsMinOrderQty.Enabled;
            chkDemandSO.Checked = companyParm.NetBuyIncludeSO.Enabled;
            chkSupplyPO.Checked = companyParm.NetBuyIncludePO.Enabled;
        }

        private void completionWizardPage1_PageCommit(object sender, EventArgs e)
        {
            // The cast expects EditValue to hold one of the two bool item values that the Load
            // handler set.
            companyParm.NetBuyAsMinOrderQty.Enabled = (bool)rbNetUse.EditValue;
            companyParm.NetBuyIncludePO.Enabled = chkSupplyPO.Checked;
            companyParm.NetBuyIncludeSO.Enabled = chkDemandSO.Checked;
        }
    }
}
