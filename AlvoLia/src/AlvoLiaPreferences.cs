/*
 * Fills a vertical grid with a company's label quantity and sales form preferences when the dialog
 * loads, then writes the edited values back to the parameter object and saves it as the dialog
 * closes. Load and Closing both read the parameter object and session that only the constructor
 * taking AlvoLiaParmCommon stores. Closing can cancel itself to keep the dialog open while the
 * label quantity setting is incomplete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DALROTIX
{
    public partial class AlvoLiaPreferences : BaseDialog
    {
        public AlvoLiaPreferences()
        {
            InitializeComponent();
        }

        public AlvoLiaPreferences(AlvoLiaParmCommon inParm)
        {
            InitializeComponent();
            companyParameter = inParm;
            localSession = inParm.CurrentSession;
        }

        private void AlvoLiaPreferences_Load(object sender, EventArgs e)
        {
        // Any failure while filling the grid is logged, and the dialog closes without showing the
        // preferences.
        try {
            lblCompany.Text = localSession.CompanyName;
            DALROTIX.Quick.QuickField.List(localSession, null);
            string[] itemCode = DALROTIX.Quick.QuickField.ListItemNames(companyParameter.ApplicationParm.CurrentSession);
            comboLableQuantity.Items.AddRange(itemCode);
            editLabelQuantity.Properties.Value = companyParameter.LabelQuantity.ParmValue;
            editQLimit.Properties.Value = companyParameter.QLimit.Enabled;
            EnableLabelQuantity.Properties.Value = companyParameter.LabelQuantityEnabled.Enabled;
                // Invoice Date
                if (companyParameter.InvoiceDate.Enabled) {
                    enableInvoiceDate.Properties.Value = companyParameter.InvoiceDate.Value;
                }
                else {
                    // With no saved invoice date, the row shows the Today option's name, so
                    // Closing stores that choice.
                    enableInvoiceDate.Properties.Value = Quick.DALROTIXDate.Name(Quick.enDateOption.Today);
                }
                cbSelectDate.Items.AddRange(Quick.DALROTIXDate.DisplayNames);

                // A disabled order type leaves the row empty, and Closing then skips writing it.
                if (companyParameter.OrderType.Enabled) {
                    editOrderType.Properties.Value = companyParameter.OrderType.Value;
                }
            }
            catch (Exception err) {
                DALROTIXInfo.CurrentLogger.logCritical(err.Message);
                Close();
            }
        }

        void  AlvoLiaPreferences_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try {
                companyParameter.LabelQuantityEnabled.Enabled = (bool)EnableLabelQuantity.Properties.Value;
                if (companyParameter.LabelQuantityEnabled.Enabled) {
                    // When label quantity is on, PrefFieldSetting must accept the chosen field; if
                    // it returns false, the close is cancelled and the dialog stays open.
                    if (!companyParameter.PrefFieldSetting(editLabelQuantity.Properties.Value, companyParameter.LabelQuantity, Quick.enObjectType.dalrotixQuickField)) {
                        e.Cancel = true;
                        return;
                    }
                    // Even after acceptance, a LabelQuantity that is not enabled blocks closing
                    // with a warning.
                    if (!companyParameter.LabelQuantity.Enabled) {
                        e.Cancel = true;
                        DALROTIXError.Warning("You must select a Label Quantity Field Name");
                        return;
                    }

                    companyParameter.QLimit.Enabled = (bool)editQLimit.Properties.Value;
                }
                else {
                    // Turning label quantity off also turns the Q limit off.
                    companyParameter.QLimit.Enabled = false;
                }
                // Invoice Date
                if (enableInvoiceDate.Properties.Value != null) {
                    companyParameter.InvoiceDate.Value = enableInvoiceDate.Properties.Value.ToString();
                }
                // Order Type
                if (editOrderType.Properties.Value != null) {
                    companyParameter.OrderType.Value = editOrderType.Properties.Value.ToString();
                }

                companyParameter.Save();
            }
            catch (Exception err) {
                // Errors are shown without setting Cancel, so the dialog still closes.
                using (DALROTIXError err2 = new DALROTIXError("Preferences Error", err)) {
                    err2.ShowDialog();
                }
            }
        }
    }
}
