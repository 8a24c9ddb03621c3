/*
 * Settings page of the parameter wizard for invoice import. Setup fills the template list from the
 * session's invoice templates and loads the saved options. Closeup checks and stores them, records
 * whether import is enabled, and saves the parameters.
 */
using System;
using System.Windows.Forms;

namespace DALROTIX
{
    public partial class WizImportInvoice : DALROTIX.MelsaFen.ParameterWizard
    {
        TelveNoParm companyParm;

        public WizImportInvoice(TelveNoParm inParm)
        {
            InitializeComponent();
            companyParm = inParm;
        }

        protected override void EnableDisplay(bool setting)
        {
            base.EnableDisplay(setting);
            comboTemplate.Enabled = setting;
            chkZalraNo.Enabled = setting;
            chkAddCustomer.Enabled = setting;
        }
        protected override void Setup()
        {
            DALROTIX.Quick.Template checkTemplate = new DALROTIX.Quick.Template(companyParm.CurrentSession);
            comboTemplate.Properties.Items.AddRange(checkTemplate.NameList(new DALROTIX.Quick.Filter(DALROTIX.Quick.enTemplateType.xInvoice)));

            // Setting Checked below raises CheckedChanged when the value changes, so the custom
            // dialog can open during Setup.
            comboTemplate.EditValue = companyParm.InvoiceTemplate.ParmValue;
            chkAddCustomer.Checked = companyParm.InvoiceAddCustomer.Enabled;
            chkZalraNo.Checked = companyParm.CustomZalraNo.Enabled;

            EnableDisplay(companyParm.ImportInvoice.Enabled);
        }
        protected override bool Closeup(bool setting)
        {
            if (setting)
            {
                // Enabling import requires a template. Returning false stops before anything is
                // saved.
                if (this.comboTemplate.EditValue==null || this.comboTemplate.EditValue.ToString().Length<1)
                {
                    // Validation error
                    DALROTIXError.Warning("Please enter a value for the invoice template");
                    return false;
                }
                companyParm.InvoiceTemplate.Value = (string)comboTemplate.EditValue;
                companyParm.InvoiceAddCustomer.Enabled = chkAddCustomer.Checked;
                companyParm.CustomZalraNo.Enabled = chkZalraNo.Checked;
            }

            // The enabled flag is saved even when import is turned off, but the other settings are
            // stored only when it is turned on.
            companyParm.ImportInvoice.Enabled = setting;
            companyParm.Save();

            return true;
        }

        /// <summary>
        /// Opens the custom settings dialog only when the box is checked and import is already
        /// enabled.
        /// </summary>
        private void chkZalraNo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkZalraNo.Checked && companyParm.ImportInvoice.Enabled)
            {
                using (WizZalraNo wizForm = new WizZalraNo(companyParm))
                {
                    wizForm.ShowDialog();
                }
            }

        }
    }
}
